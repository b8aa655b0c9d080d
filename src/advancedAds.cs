/// <summary>
/// Script for show ad in game level
/// </summary>

using UnityEngine;
using UnityEngine.Advertisements;

public class AdvancedAds : MonoBehaviour
{

    private float video_time_stamp;

    public bool debug_logs_enabled = false;

    private bool try_show_admob;

    private bool first_impression = true;

    private bool first_load = true;

    /// <summary>
    /// Lazy singleton. It first looks for an existing component, then for an object named
    /// "AdvancedAds", and creates one only if both searches fail. It then keeps that object alive
    /// across scene loads.
    /// </summary>
    private static AdvancedAds instance;
    public static AdvancedAds Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AdvancedAds>();

                if (instance == null)
                {
                    GameObject go = GameObject.Find("AdvancedAds");

                    if (go != null)
                    {
                        instance = go.GetComponent<AdvancedAds>();
                    }
                }

                if (instance == null)
                {
                    GameObject container = new GameObject("AdvancedAds");

                    instance = container.AddComponent<AdvancedAds>();

                    instance.debug_logs_enabled = false;
                }

                if (instance != null)
                {
                    DontDestroyOnLoad(instance.gameObject);
                }
            }

            return instance;
        }
    }


    public static bool getAdsEnabled()
    {
        return true;

    }

    /// <summary>
    /// The first call after load never shows an ad. Later calls show one only when more than 120
    /// seconds have passed since the timestamp.
    /// </summary>
    public void showAd()
    {

        if (first_load)
        {
            first_load = false;
        }
        else
        {
            // For example, with Init at t=10, a call at t=100 (90 seconds) shows nothing, and a
            // call at t=140 (130 seconds) tries a video.
            if ((Time.time - video_time_stamp) > AdSettings.seconds_between_videos)
            {
                print("try show video");

                showVideo();
            }
        }
  

    }

    private bool showVideo()
    {
        // This returns false without retrying when no ad is ready. The timestamp is unchanged, so
        // the next call tries again.
        if (Advertisement.isReady())
        {
            showUnityAd();
            return true;
        }

        return false;
    }

    void showUnityAd()
    {
        ShowOptions options = new ShowOptions();
        options.pause = true;
        options.resultCallback = result =>
        {
            // Both Skipped and Finished restart the 120-second gap. Failed leaves it unchanged, so
            // a later call may retry at once.
            if (result != ShowResult.Failed)
            {
                video_time_stamp = Time.time;
                first_impression = false;
            }

            showDebugLog("UnityAd response LOG " + result.ToString());
        };

        Advertisement.Show(null, options);
    }

    public void Init()
    {
        // This starts the gap timer at Init. Without this call the timestamp is zero, so the gap
        // counts from game start.
        video_time_stamp = Time.time;

        initUnityAds();
    }

    void initUnityAds()
    {
        showDebugLog("Unity ads initUnityAds");

        if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;

            if (!Advertisement.isInitialized)
            {
                Advertisement.debugLevel = Advertisement.DebugLevel.DEBUG;

                // Only the Android game ID is passed here.
                Advertisement.Initialize(AdSettings.unity_ads_android, false);
            }
            else
            {
                showDebugLog("Unity ads initUnityAds : ads is initialized");
            }
        }
        else
        {
            showDebugLog("Platform not supported");
        }
    }

    /// <summary>
    /// Messages go to the Unity log only when debug_logs_enabled is set. The singleton creates its
    /// own object with this turned off.
    /// </summary>
    void showDebugLog(string message)
    {
        if (debug_logs_enabled)
        {
            Debug.Log(message);
        }
    }
}
