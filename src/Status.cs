using UnityEngine;

/// <summary>
/// App-wide state. fSetPlatform fills the build flags from the one-line Resources/Platform key
/// (e.g. windows_mpc_premium, windows_mpc_freemium, android_mpc_freemium) and the engine.
/// </summary>
public static class Status {
    public static string platform;
    public static bool isMobile;
    public static bool isFreemium;
    public static bool useLifes;
    public static bool useTrophies;
    /// <summary>
    /// Cheats run only in the editor; showCheats toggles their key list (F1).
    /// </summary>
    public static bool useCheats;
    public static bool showCheats;
    public static bool onPause;
    /// <summary>
    /// Open play.url on quit (Undestroy).
    /// </summary>
    public static bool loadUrl;
    public static string language;
    public static Font textFont;
    public static Material textMaterial;
    public static FontStyle fontStyle;
    public static string previousScene;

    public static void fSetPlatform() {
        platform = ((TextAsset)Resources.Load("Platform")).text.Trim();
        isMobile = platform.StartsWith("android") || platform.StartsWith("ios")
            || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        isFreemium = platform.EndsWith("freemium");
        useLifes = isFreemium;
        useTrophies = true;
        useCheats = Application.isEditor;
        showCheats = false;
        // The build ships play.url beside its data folder or inside it, where Undestroy looks.
        loadUrl = System.IO.File.Exists(Application.dataPath + "/../play.url") || System.IO.File.Exists(Application.dataPath + "/play.url");
        language = fGetLanguage(Application.systemLanguage);
        // A language whose strings are neither built in nor beside the data (where Localizator looks first) falls back to English.
        if (Resources.Load("Localization/" + language + "/strings") == null && !System.IO.File.Exists(Application.dataPath + "/../Resources/Localization/" + language + "/strings.xml"))
            language = "en";
    }

    static string fGetLanguage(SystemLanguage systemLanguage) {
        switch (systemLanguage) {
            case SystemLanguage.Russian: return "ru";
            case SystemLanguage.German:  return "de";
            case SystemLanguage.French:  return "fr";
            default:                     return "en";
        }
    }
}
