// Stand-in for the AdColony SDK (its AdColony class, V4VC reward videos), not the real SDK: it records what the game asked.
using System.Collections.Generic;

public static class AdColony
{
    /// <summary>Zones set up by Configure; each has a video ready.</summary>
    public static List<string> zones = new List<string>();

    public static void Configure(string appVersion, string appId, params string[] zoneIds) { zones.AddRange(zoneIds); }

    public static bool IsV4VCAvailable(string zoneId) { return zones.Contains(zoneId); }

    public static bool OfferV4VC(bool postPopup, string zoneId) { return ShowV4VC(postPopup, zoneId); }

    public static bool ShowV4VC(bool postPopup, string zoneId)
    {
        if (!IsV4VCAvailable(zoneId)) return false;
        return true;
    }
}
