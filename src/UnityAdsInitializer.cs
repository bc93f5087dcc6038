/*
 * On start, initializes Unity Ads if the platform supports it, using the Android game ID and the
 * test-mode flag. Nothing happens if ads are already initialized.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInitializer:MonoBehaviour
{

    [SerializeField] bool testMode;
    [SerializeField] string androidGameId="YOUR_ANDROID_GAME_ID";
    [SerializeField] string iosGameId="YOUR_IOS_GAME_ID";

    void Start ()
    {
        if (Advertisement.isSupported)
        {
            if (!Advertisement.isInitialized)
            {
                Advertisement.Initialize (androidGameId, testMode);
            }
        }


    }
}
