/*
 * Wraps AdColony rewarded video in static state: fSetWindows and fCreate store the window flags
 * and zone id, and fShowVideo reads them later to decide how to show.
 */
using UnityEngine;
using System;

/// <summary>
/// Marker attribute only; the constructor accepts a type and keeps nothing.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute (Type type) {}
}

[Serializable]
public class AdColonySettings {
    public string appId;
    public string zoneId;
    public string V4VCkey;
    public bool showPreloadWindow;
    public bool showPostloadWindow;
}

public class Ad_AdColony
{
    // Private Implementation
    static bool showPreloadWindow;
    static bool showPostloadWindow;
    static string zoneId;
    
    public static void fSetWindows (bool showPreloadWindow, bool showPostloadWindow) {
        Ad_AdColony.showPreloadWindow = showPreloadWindow;
        Ad_AdColony.showPostloadWindow = showPostloadWindow;
    }
    
    /// <summary>
    /// Stores the zone id that fShowVideo reads, so this must run before any show; the same zone id
    /// goes to Configure twice.
    /// </summary>
    public static void fCreate(string appId, string zoneId, string V4VCkey) {
        Ad_AdColony.zoneId = zoneId;
        AdColony.Configure("version:1.0,store:google", appId, zoneId, zoneId, V4VCkey);
    }
    
    /// <summary>
    /// Returns false without showing when no video is available for the stored zone; otherwise
    /// showPreloadWindow picks OfferV4VC over ShowV4VC.
    /// </summary>
    public static bool fShowVideo() {

            if (AdColony.IsV4VCAvailable(zoneId)) {
                if (showPreloadWindow)
                    AdColony.OfferV4VC(showPostloadWindow, zoneId);
                else
                    AdColony.ShowV4VC(showPostloadWindow, zoneId);

                return true;
            } else {
                return false;
            }

    }
}
