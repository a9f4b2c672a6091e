// Stand-in of the Unity Ads 1.x SDK (UnityEngine.Advertisements): an ad-service stand-in that plays
// nothing. Show answers at once with the result the host set (Finished unless told otherwise).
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

        static bool initialized;
        public static DebugLevel debugLevel;
        /// <summary>Set by the host: what the next ads answer.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported { get { return true; } }
        public static void Initialize(string appId, bool testMode) { initialized = true; }
        public static bool isReady(string zoneId) { return initialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            Engine.Print("ad: " + nextResult);
            if (options != null && options.resultCallback != null) options.resultCallback(nextResult);
        }
    }
}
