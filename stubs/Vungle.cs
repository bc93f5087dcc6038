// Stand-in for the Vungle ads SDK. There is no ad network here: init reports the SDK initialised
// on the next frame, as the SDK does after it; no placement is ever reported playable unless the
// host calls set_playable, and playAd shows nothing but raises the start and finish events.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs {
	public bool WasCallToActionClicked;
	public bool IsCompletedView;
}

public static class Vungle {
	public static event Action<string> onAdStartedEvent;
	public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<string, bool> adPlayableEvent;
	public static event Action onInitializeEvent;
	public static event Action<string> onLogEvent;
#pragma warning disable 67 // raised when an ad is prepared, and none is here
	public static event Action<string, string> onPlacementPreparedEvent;
	public static event Action<string, string> onVungleCreativeEvent;
#pragma warning restore 67

	static HashSet<string> playable = new HashSet<string> ();

	public static void init (string appId, string[] placements) {
		Engine.post (() => {
			if (onLogEvent != null) onLogEvent ("init " + appId + ": " + string.Join (", ", placements));
			if (onInitializeEvent != null) onInitializeEvent ();
		});
	}

	public static bool isAdvertAvailable (string placementID) { return playable.Contains (placementID); }

	public static void playAd (string placementID) {
		playable.Remove (placementID);
		if (onAdStartedEvent != null) onAdStartedEvent (placementID);
		if (onAdFinishedEvent != null) onAdFinishedEvent (placementID, new AdFinishedEventArgs ());
	}

	// Stand-in only: the ad network's report that a placement's ad can or cannot play.
	public static void set_playable (string placementID, bool adPlayable) {
		if (adPlayable) playable.Add (placementID); else playable.Remove (placementID);
		if (adPlayableEvent != null) adPlayableEvent (placementID, adPlayable);
	}
}
