/*
 * Initializes app-wide state on start-up, in an order the later steps depend on. The platform is
 * detected first, because the cursor and resolution steps check Status.isMobile. Fonts,
 * localization, prices and the first profile load follow.
 */
using UnityEngine;

/// <summary>
/// Initial starting of app
/// </summary>
public class Loader : MonoBehaviour {

    public UnityEngine.Font textFont;
    public Material textMaterial;
    public FontStyle fontStyle;

    void Awake()
    {
        Status.fSetPlatform();
        Status.textFont = textFont;
        Status.textMaterial = textMaterial;
        Status.fontStyle = fontStyle;
        if (Status.isMobile)
            Options.GameCursor = false;
        Options.fLoadCursor();
        Options.fSetResolution();
        Localizator.fSetLocalization();
        Prices.fSetPrices();
        ProfilerPreload.fFirstLoad();
    }
}
