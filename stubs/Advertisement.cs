// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). There is no ad network here:
// isSupported is false unless the host sets it, Initialize only records the game id, and Show finds
// no ad to show and says so.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool isSupported;
		public static bool isInitialized;
		public static string gameId;
		public static bool testMode;

		public static void Initialize (string gameId, bool testMode) {
			Advertisement.gameId = gameId;
			Advertisement.testMode = testMode;
			isInitialized = true;
		}

		public static void Show () {
			Debug.Log ("Advertisement.Show: no ad is loaded here");
		}
	}
}
