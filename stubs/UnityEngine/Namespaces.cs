// A plain stand-in for Unity's UI and scene namespaces and for the ad service, which shows no ad here.
using System;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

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
        private static string gameId;
        public static bool isSupported => true;
        public static bool allowPrecache;

        public static void Initialize(string appId, bool testMode) => gameId = appId;

        // No ad plays, so no result comes back; with pause the game stays paused until it is resumed.
        public static void Show(string placementId, ShowOptions options)
        {
            if (gameId == null)
            {
                Debug.Log("Ads are not initialised");
                return;
            }
            Debug.Log("Showing ad: " + (placementId ?? "default"));
            if (options.pause)
            {
                Time.timeScale = 0;
            }
        }
    }
}
