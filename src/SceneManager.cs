/*
 * Wraps Unity's scene manager for name-based checks and loads, and records each requested scene
 * name in LVL.gate.CurrentLevel. Scenes supplies the scene names as read-only properties.
 */
#define UNITY

using UnityEngine;

public class SceneManager {

    public static string fGetActiveSceneName() {
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    }

    public static bool fActiveSceneIs(string key) {
        return fGetActiveSceneName() == key;
    }

    public static void fLoadScene(string key) {
        // The name is recorded before LoadScene is called.
        LVL.gate.CurrentLevel = key;
        UnityEngine.SceneManagement.SceneManager.LoadScene(key);
    }

    public static void fUnloadScene(string key) {
        UnityEngine.SceneManagement.SceneManager.UnloadScene(key);
    }
}

public struct Scenes {
    public static string loader { get { return "Loader"; }}
    public static string mainMenu { get { return "MainMenu"; }}
    public static string map { get { return "Map"; }}
    /// <summary>
    /// The level scene is named Griddle, and Shop_ButtonEngine compares the active scene against
    /// it.
    /// </summary>
    public static string level { get { return "Griddle"; }}
    public static string dialogue { get { return "Dialogue"; }}
    public static string miniGame { get { return "MiniGame"; }}
    public static string trophies { get { return "Trophies"; }}
}
