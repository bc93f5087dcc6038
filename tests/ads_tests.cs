/*
 * Tests the ad scripts three ways: Unity Ads initialisation, Vungle showing a playable ad or
 * falling back to Unity Ads, and removed ads showing nothing. Advertisement's flags and game id
 * are static, so the constructor resets them; otherwise one test's values would carry into the
 * next. It then builds one Ads object with both ad scripts, and each test starts the engine
 * itself.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static example_level;

// The ads, on stand-ins that have no ad to show.
public class ads_tests : test_scene {

	vungle_implementation vungle;

	public ads_tests () {
		Advertisement.isSupported = Advertisement.isInitialized = false;
		Advertisement.gameId = null;
		GameObject ads = make ("Ads", Vector3.zero);
		vungle = ads.AddComponent<vungle_implementation> ();
		ads.AddComponent<ads_calling> ();
	}

	[Fact]
	public void unity_ads_initialise_once_where_supported_with_the_android_id () {
		Engine.start ();
		make ("Unity ads", Vector3.zero).AddComponent<UnityAdsInitializer> ();
		Engine.frame ();
		Assert.False (Advertisement.isInitialized);

		// Once Ads are supported, a new initializer sets the Android game id. Overwriting it with
		// "first" and adding a third initializer checks that a second initialisation does not
		// happen.
		Advertisement.isSupported = true;
		make ("Unity ads", Vector3.zero).AddComponent<UnityAdsInitializer> ();
		Engine.frame ();
		Assert.Equal ("YOUR_ANDROID_GAME_ID", Advertisement.gameId);
		Advertisement.gameId = "first";
		make ("Unity ads", Vector3.zero).AddComponent<UnityAdsInitializer> ();
		Engine.frame ();
		Assert.Equal ("first", Advertisement.gameId);
	}

	[Fact]
	public void vungle_shows_a_playable_ad_and_otherwise_falls_back_to_unity_ads () {
		Advertisement.isInitialized = true;
		Engine.start ();
		// Vungle's init event is delivered through the engine on a later frame, so frames pass
		// before "SDK initialized" can be in the log. With no placement playable yet, the show
		// falls back to Advertisement.Show.
		Engine.frames (2);
		Assert.True (logged ("SDK initialized"));
		vungle.show_vungle_renrevel ();
		Assert.True (logged ("Advertisement.Show"));

		// Clearing the log means the checks that follow see only what the second show did.
		Debug.logged.Clear ();
		Vungle.set_playable ("YOUR_VUNGLE_PLACEMENT_ID", true);
		vungle.show_vungle_renrevel ();
		Assert.True (logged ("Now: True"));
		Assert.True (logged ("Ad YOUR_VUNGLE_PLACEMENT_ID is starting"));
		Assert.False (logged ("Advertisement.Show"));
	}

	[Theory]
	[InlineData (true, 0)]
	[InlineData (false, 1)]
	public void removed_ads_show_nothing (bool purchased, int saved) {
		// Each row uses one way of removing ads, the purchase flag or a saved preference of 1, and
		// leaves the other off. Either one alone must stop the show.
		ads_calling.ads_removed = purchased;
		PlayerPrefs.SetInt ("ads_removed", saved);
		Advertisement.isInitialized = true;
		Engine.start ();
		Engine.frame ();
		vungle.show_vungle_renrevel ();
		Assert.False (logged ("Advertisement.Show"));
	}
}
