// Stand-in for the Chartboost SDK (ChartboostSDK interstitials and rewarded video), not the real SDK: it records what the game asked.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;

        /// <summary>Set by CreateWithAppId; a rewarded video is ready from then on.</summary>
        public static string appId;
        public static int interstitialsShown;
        public static int videosShown;

        public static void CreateWithAppId(string appId, string appSignature) { Chartboost.appId = appId; }

        public static void showInterstitial(CBLocation location)
        {
            if (appId != null) interstitialsShown++;
        }

        public static bool hasRewardedVideo(CBLocation location) { return appId != null; }

        /// <summary>Plays the video at once: completed (no reward is configured here), then closed.</summary>
        public static void showRewardedVideo(CBLocation location)
        {
            if (!hasRewardedVideo(location)) return;
            videosShown++;
            if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 0);
            if (didCloseRewardedVideo != null) didCloseRewardedVideo(location);
        }
    }
}
