/*
 * Holds the Unity Ads game IDs and the minimum gap between videos.
 */
using UnityEngine;

public class AdSettings
{
    public const string unity_ads_android = "YOUR_UNITY_ADS_ANDROID_GAME_ID";
    public const string unity_ads_IOS = "YOUR_UNITY_ADS_IOS_GAME_ID";

    public const int seconds_between_videos = 120;
}
