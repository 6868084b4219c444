/// <summary>
/// Banner position of AdMobSettings, mapped to the ads SDK position in Ad_Settings.
/// </summary>
public enum AdMobPosition {
    TOP,
    BOTTOM,
    TOP_LEFT,
    TOP_RIGHT,
    BOTTOM_LEFT,
    BOTTOM_RIGHT
}
