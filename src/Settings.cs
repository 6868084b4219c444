/*
 * Holds the inspector ad settings and, on Start, wires them into the ad wrappers in order. First
 * it fills the static AdMob banner dictionary and creates the banners, then it starts Chartboost
 * and prepares Unity Ads. Finally it writes a load-status log line and saves the log to a file.
 * Two helpers map the inspector enums for size and position onto the GoogleMobileAds types.
 */
using UnityEngine;
using GoogleMobileAds.Api;

[System.Serializable]
public class ChartboostSettings {
    public string id;
    public string signature;
}

public class Ad_Settings : MonoBehaviour {

    public AdMobSettings[] adMobSettings;
    public ChartboostSettings chartboostSettings;
    public AdColonySettings adColonySettings;
    public UnityADSettings unitySettings;
    
    void Start () {

        // Banners must be added before Ad_AdMob.fCreate, which builds views only for entries
        // already in the dictionary.
        foreach (AdMobSettings settings in adMobSettings)
        {
            AdMob ad = new AdMob();
            ad.id = settings.id;
            ad.adSize = fGetAdMobSize(settings.size);
            ad.adPosition = fGetAdMobPosotion(settings.position);
            // Dictionary.Add throws on a duplicate key; the dictionary is static, so running Start
            // again would throw on the first repeated key.
            Ad_AdMob.banners.Add(settings.key, ad);
        }
        Ad_AdMob.fCreate();

        Ad_Chartboost.gate.fCreate(chartboostSettings.id, chartboostSettings.signature);

        Ad_UnityAD.gate.fPrepare(unitySettings);

        // Reached only if every setup call above returned without throwing.
        Logger.gate.fAddLog("LoadStatus", "Advertising_Done");
        Logger.gate.fSaveLogToFile();
    }

    /// <summary>
    /// Maps each size value onto the SDK size of the same name; any other value falls back to
    /// SmartBanner.
    /// </summary>
    GoogleMobileAds.Api.AdSize fGetAdMobSize(AdMobSize size)
    {
        switch (size)
        {
            case AdMobSize.BANNER:
                return GoogleMobileAds.Api.AdSize.Banner;
            case AdMobSize.MEDIUM_RECTANGLE:
                return GoogleMobileAds.Api.AdSize.MediumRectangle;
            case AdMobSize.IAB_BANNER:
                return GoogleMobileAds.Api.AdSize.IABBanner;
            case AdMobSize.LEADERBOARD:
                return GoogleMobileAds.Api.AdSize.Leaderboard;
            case AdMobSize.SMART_BANNER:
                return GoogleMobileAds.Api.AdSize.SmartBanner;
            default:
                return GoogleMobileAds.Api.AdSize.SmartBanner;
        }
    }
    /// <summary>
    /// Maps each position value onto the SDK position of the same name; any other value falls back
    /// to Bottom.
    /// </summary>
    GoogleMobileAds.Api.AdPosition fGetAdMobPosotion(AdMobPosition pos)
    {
        switch (pos)
        {
            case AdMobPosition.TOP:
                return GoogleMobileAds.Api.AdPosition.Top;
            case AdMobPosition.BOTTOM:
                return GoogleMobileAds.Api.AdPosition.Bottom;
            case AdMobPosition.TOP_LEFT:
                return GoogleMobileAds.Api.AdPosition.TopLeft;
            case AdMobPosition.TOP_RIGHT:
                return GoogleMobileAds.Api.AdPosition.TopRight;
            case AdMobPosition.BOTTOM_LEFT:
                return GoogleMobileAds.Api.AdPosition.BottomLeft;
            case AdMobPosition.BOTTOM_RIGHT:
                return GoogleMobileAds.Api.AdPosition.BottomRight;
            default:
                return GoogleMobileAds.Api.AdPosition.Bottom;
        }
    }
}
