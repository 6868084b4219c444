// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api banners), not the real SDK: it only records what the game asked.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize IABBanner = new AdSize(468, 60);
        public static readonly AdSize Leaderboard = new AdSize(728, 90);
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);

        public AdSize(int width, int height) { }
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight }

    public class BannerView
    {
        /// <summary>Every banner the game built, in order, for a test or the host to read.</summary>
        public static List<BannerView> views = new List<BannerView>();

        public string adUnitId;
        public AdPosition position;
        public bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
            views.Add(this);
        }

        /// <summary>A loaded banner shows until hidden, as the SDK does.</summary>
        public void LoadAd(AdRequest request) { shown = true; }
        public void Show() { shown = true; }
        public void Hide() { shown = false; }
    }
}
