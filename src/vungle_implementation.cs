using System.Collections.Generic;
using UnityEngine;

public class vungle_implementation : MonoBehaviour
{
    List<string> placementIdList;
    Dictionary <string, bool> placements = new Dictionary<string, bool>();
    public string androidAppID = "YOUR_VUNGLE_APP_ID";

    public string andriod_zone_id = "YOUR_VUNGLE_PLACEMENT_ID";
    bool adInited;

    // Start is called before the first frame update
    void Start()
    {
        // The placement starts as not playable. adPlayableEvent overwrites this flag later.
        placements.Add(andriod_zone_id, false);

        // The list follows the dictionary key order. show_vungle_renrevel only ever uses the first
        // entry.
        placementIdList = new List<string>(placements.Keys);
        onInitButton();
    }

    void onInitButton()
    {
        DebugLog("Initializing the Vungle SDK");
        string[] placementIDs = new string[placements.Keys.Count];
        placements.Keys.CopyTo(placementIDs, 0);

        // Every key in placements is registered with the SDK as a placement id.
        Vungle.init(androidAppID, placementIDs);

        initializeEventHandlers();
    }

    public void show_vungle_renrevel()
    {
        // Either the static flag or a saved ads_removed pref of 1 suppresses the ad.
        if (ads_calling.ads_removed == true || PlayerPrefs.GetInt("ads_removed") == 1)
        {
            return;
        }

        if (Vungle.isAdvertAvailable(placementIdList[0]))
        {
            Vungle.playAd(placementIdList[0]);
        }
        else
        {
            // With no ready Vungle ad, this falls back to rotate_ads. Default SendMessage options
            // require a receiver on this object.
            gameObject.SendMessage("rotate_ads");
        }

    }


    void initializeEventHandlers()
    {

        // Occurs when an ad starts to play
        Vungle.onAdStartedEvent += (placementID) => {
            DebugLog("Ad " + placementID + " is starting!  Pause your game  animation or sound here.");
        };

        // Occurs ads start and the user has exited the ad
        Vungle.onAdFinishedEvent += (placementID, args) => {
            DebugLog("Ad finished - placementID " + placementID + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
        };

        // Occurs whenever an ad's playable state has changed
        Vungle.adPlayableEvent += (placementID, adPlayable) => {
            DebugLog("Ad's playable state has been changed! placementID " + placementID + ". Now: " + adPlayable);
            // Indexer assignment also adds placement ids the SDK reports that were not added in
            // Start.
            placements[placementID] = adPlayable;
        };

        // Occurs when the SDK has initialized after Vungle.init()
        Vungle.onInitializeEvent += () => {
            // adInited is set only here, once the SDK reports initialization.
            adInited = true;
            DebugLog("SDK initialized");
        };

        // Vungle SDK Logs
        Vungle.onLogEvent += (VungleLog) => {
            DebugLog("Log: " + VungleLog);
        };

        // Placement Prepared events
        Vungle.onPlacementPreparedEvent += (placementID, bidToken) => {
            DebugLog("<onPlacementPreparedEvent> Placement Ad is prepared with bidToken! " + placementID + " " + bidToken);
        };

        // Vungle Creative Events
        Vungle.onVungleCreativeEvent += (placementID, creativeID) => {
            DebugLog("<onVungleCreativeEvent> Placement Ad is about to play with creative ID " + placementID + " " + creativeID);

        };


    }
    private void DebugLog(string message)
    {
        Debug.Log(message);
    }


}
