/*
 * Manages AdMob banners held in a static dictionary keyed by a settings key. The dictionary must
 * be filled before fCreate, which builds one BannerView per entry and builds one shared request.
 * fCreate then loads every banner and hides it, and fShow and fHide later toggle single banners by
 * key.
 */
using UnityEngine;
using System.Collections.Generic;
using GoogleMobileAds.Api;

[System.Serializable]
public class AdMobSettings {
    public string key;
    public string id;
    public AdMobSize size;
    public AdMobPosition position;
}

public class Ad_AdMob
{

	private static AdRequest request;

    public static Dictionary<string, AdMob> banners = new Dictionary<string, AdMob>();

	public static void fCreate () {
		
		if (!Status.isMobile) {
			return;
        }

        foreach (AdMob adMob in banners.Values)
        {
            adMob.banner = new BannerView(adMob.id, adMob.adSize, adMob.adPosition);
        }

		// The single request is reused by every banner in fRequest.
		request = new AdRequest.Builder().Build();

        fRequest();
	}

	public static void fRequest () {
        foreach (AdMob adMob in banners.Values)
        {
            adMob.banner.LoadAd(request);
            // Each banner is hidden right after loading so none appears until fShow is called.
            adMob.banner.Hide();
        }
	}

	public static void fHide (string key) {
		
		if (!Status.isMobile) {
			return;
        }

        // Dictionary indexing throws KeyNotFoundException for a key that was never added.
        banners[key].banner.Hide();
	}

	public static void fShow (string key) {
		
		if (!Status.isMobile) {
			return;
        }
		
		// Banners appear only while Status.useLifes is true; otherwise the call does nothing.
		if (Status.useLifes) {
            banners[key].banner.Show();
        }
	}
}

public class AdMob
{
    public string id;
    public AdSize adSize = AdSize.Banner;
    public AdPosition adPosition = AdPosition.Bottom;
    public BannerView banner;
}
