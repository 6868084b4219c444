/// <summary>
/// Banner size of AdMobSettings, mapped to the ads SDK size in Ad_Settings.
/// </summary>
public enum AdMobSize {
    BANNER,
    MEDIUM_RECTANGLE,
    IAB_BANNER,
    LEADERBOARD,
    SMART_BANNER
}
