using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Beside vungle_implementation: the Unity ad it falls back to, and the removed-ads purchase flag.
/// </summary>
public class ads_calling : MonoBehaviour {

	public static bool ads_removed = false;					//true once the player has bought the ads off

	//sent by vungle_implementation, when Vungle has no ad ready
	public void rotate_ads () {

		if (Advertisement.isInitialized) {
			Advertisement.Show ();
		}
	}
}
