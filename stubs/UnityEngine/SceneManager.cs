// Stand-in for Unity's engine: SceneManagement (scenes built by the host through Player.sceneBuilder) and AsyncOperation.
using System;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Scene requests wait on Player and are built at the end of the frame; AsyncOperation holds
    /// only the request and its progress.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal SceneManagement.LoadSceneMode mode;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene { name = Player.activeScene ?? "" }; }

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) { Player.sceneToLoad = sceneName; }

        // Progress rises over a few frames; the scene is built when it is done.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.sceneName = sceneName;
            op.mode = mode;
            Player.loads.Add(op);
            return op;
        }

        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(string sceneName)
        {
            // This stub also unloads the last loaded scene, which Unity refuses to do.
            if (!Player.scenes.Contains(sceneName)) return false;
            Player.Unload(sceneName);
            return true;
        }

        internal static void fLoaded(string name, LoadSceneMode mode)
        {
            if (sceneLoaded == null) return;
            foreach (Delegate d in sceneLoaded.GetInvocationList())
                try { ((UnityAction<Scene, LoadSceneMode>)d)(new Scene { name = name }, mode); }
                catch (Exception e) { Debug.LogException(e); }
        }

        internal static void fReset() { sceneLoaded = null; }
    }
}
