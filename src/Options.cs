/*
 * Holds the player settings as static values and applies the screen and cursor choices. On mobile
 * the full-screen call does nothing. Otherwise full screen uses 1920×1080 and windowed mode
 * 1366×768.
 */
using UnityEngine;

public class Options
{
    public static float MusicVolume = 0.5f;
    public static float SoundVolume = 0.5f;
    public static bool FullScreen = false;
    public static bool GameCursor = true;

    public static void fSetResolution()
    {
        // The current mode is reapplied, so the resolution matches the full-screen state at
        // start-up.
        fFullScreen(Screen.fullScreen);
    }

    public static void fFullScreen(bool fullScreen)
    {
        if (Status.isMobile)
            return;
        if (fullScreen)
            Screen.SetResolution(1920, 1080, fullScreen);
        else
            Screen.SetResolution(1366, 768, fullScreen);
    }

    public static void fLoadCursor()
    {
        // The custom cursor comes from the "MainCursor" resource with its hotspot at the top-left
        // corner; null returns the system cursor.
        if (GameCursor)
            Cursor.SetCursor((Texture2D)Resources.Load("MainCursor"), Vector2.zero, CursorMode.Auto);
        else
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }
}
