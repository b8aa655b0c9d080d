// Plain stand-in for the engine's ad service (UnityEngine.Advertisements): nothing is fetched or
// paid; Show prints that an ad was shown and reports it finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public enum DebugLevel { NONE, ERROR, WARNING, INFO, DEBUG }

        public static bool allowPrecache;
        public static DebugLevel debugLevel;
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string appId, bool testMode) { isInitialized = true; }
        public static bool isReady() { return isInitialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("[ad] a video ad was shown");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
