// Stand-in for Unity Ads (UnityEngine.Advertisements), not the real SDK: it records what the game asked.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;
        /// <summary>Placement of each video shown, in order.</summary>
        public static List<string> shown = new List<string>();

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = !string.IsNullOrEmpty(gameId);
        }

        /// <summary>A video is ready once Initialize ran with a game id.</summary>
        public static bool IsReady(string placementId) { return isInitialized; }

        /// <summary>Plays the video at once and reports it watched to the end.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            if (!isInitialized) return;
            shown.Add(placementId);
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
