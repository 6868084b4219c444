// Stand-in for Unity's engine: the host-facing entry (not Unity API) through which the example plays the Unity player.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Builds the scene of that name: objects created during the call belong to the scene being loaded.</summary>
        public static Action<string> sceneBuilder;
        /// <summary>Texts the build bakes into its Resources, read by Resources.Load before the output's Resources folder.</summary>
        public static Dictionary<string, string> resourceTexts = new Dictionary<string, string>();
        /// <summary>Simulated length of one frame in seconds.</summary>
        public static float frameTime = 1f / 30f;
        /// <summary>True once Application.Quit went through (not cancelled): the player has stopped and runs no more frames.</summary>
        public static bool quit;
        /// <summary>The texture last given to Cursor.SetCursor (null: the system cursor).</summary>
        public static Texture2D cursor;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static List<string> scenes = new List<string>();
        internal static string activeScene, loadingScene, sceneToLoad;
        internal static double time, fixedTime;
        internal static int frameCount;
        internal static bool inFrame, quitRequested, quitCancelled;
        static GameObject hovered, pressed;

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Frame()
        {
            if (quit) return;
            inFrame = true;
            frameCount++;
            Flush();
            time += frameTime;
            Time.deltaTime = frameTime;
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Live(mb) && !mb.started) { mb.started = true; mb.fMessage("Start", null); }
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-6) {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            Time.deltaTime = frameTime;
            Mouse();
            Each("Update");
            Delayed();
            GUI.drawn.Clear();
            Each("OnGUI");
            EndOfFrame();
            Input.fEndFrame();
            inFrame = false;
        }

        /// <summary>Runs frames until that many simulated seconds have passed.</summary>
        public static void Wait(float seconds)
        {
            double end = time + seconds;
            while (time + 1e-6 < end && !quit) Frame();
        }

        /// <summary>Destroys every object and clears the engine state, as a new start of the player (sceneBuilder, resourceTexts and frameTime stay).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects.Clear(); behaviours.Clear(); pending.Clear(); destroys.Clear(); loads.Clear(); scenes.Clear();
            activeScene = loadingScene = sceneToLoad = null;
            time = fixedTime = 0; frameCount = 0;
            inFrame = quitRequested = quitCancelled = quit = false;
            hovered = pressed = null;
            cursor = null;
            Time.deltaTime = 0f; Time.fixedDeltaTime = 0.02f;
            Input.fReset();
            Screen.SetResolution(1366, 768, false);
            Application.fReset();
            SceneManager.fReset();
        }

        internal static string NewObjectScene() { return loadingScene ?? activeScene ?? ""; }

        static bool Live(MonoBehaviour mb) { return mb.onEnabled && !mb.destroyed && mb.enabled && mb.go.activeInHierarchy; }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Live(mb)) mb.fMessage(message, null);
        }

        // A behaviour wakes at once (now) or, while the host builds objects or a scene, once it is done.
        internal static void Added(MonoBehaviour mb, bool now)
        {
            behaviours.Add(mb);
            if (now && loadingScene == null) mb.registered = true; else pending.Add(mb);
        }

        static void Flush()
        {
            MonoBehaviour[] list = pending.ToArray();
            pending.Clear();
            foreach (MonoBehaviour mb in list) mb.registered = true;
            foreach (MonoBehaviour mb in list) Sync(mb);
        }

        // Brings a behaviour in line with its object's state: Awake when first active, OnEnable/OnDisable.
        internal static void Sync(MonoBehaviour mb)
        {
            if (!mb.registered || mb.destroyed) return;
            if (!mb.awoken && mb.go.activeInHierarchy) { mb.awoken = true; mb.fMessage("Awake", null); }
            bool on = !mb.destroyed && mb.enabled && mb.go.activeInHierarchy;
            if (on && !mb.onEnabled) { mb.onEnabled = true; mb.fMessage("OnEnable", null); }
            else if (!on && mb.onEnabled) { mb.onEnabled = false; mb.fMessage("OnDisable", null); }
            if (!mb.go.activeInHierarchy) mb.StopAllCoroutines();
        }

        internal static void Activate(GameObject go)
        {
            List<Component> list = new List<Component>();
            go.Collect(typeof(MonoBehaviour), true, list);
            foreach (Component c in list) Sync((MonoBehaviour)c);
        }

        // Unity's mouse events for the object under the pointer.
        static void Mouse()
        {
            GameObject hit = Input.pointerObject != null && Input.pointerObject.activeInHierarchy && Clickable(Input.pointerObject) ? Input.pointerObject : null;
            if (Input.GetMouseButtonDown(0)) { if (hit != null) { pressed = hit; Send(hit, "OnMouseDown"); } }
            else if (!Input.GetMouseButton(0) && pressed != null) { Send(pressed, "OnMouseUp"); pressed = null; }
            if (hit == hovered) { if (hit != null) Send(hit, "OnMouseOver"); }
            else {
                if (hovered != null) Send(hovered, "OnMouseExit");
                if (hit != null) { Send(hit, "OnMouseEnter"); Send(hit, "OnMouseOver"); }
            }
            hovered = hit;
        }

        // As in Unity, only an object with an enabled collider gets the mouse events.
        static bool Clickable(GameObject go)
        {
            Collider c = go.GetComponent<Collider>();
            Collider2D c2 = go.GetComponent<Collider2D>();
            return (c != null && c.enabled) || (c2 != null && c2.enabled);
        }

        static void Send(GameObject go, string message) { if (go != null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver); }

        // Invokes that are due, in order of their time, then coroutines whose wait is over.
        static void Delayed()
        {
            List<KeyValuePair<MonoBehaviour, MonoBehaviour.Invocation>> due = new List<KeyValuePair<MonoBehaviour, MonoBehaviour.Invocation>>();
            foreach (MonoBehaviour mb in behaviours)
                foreach (MonoBehaviour.Invocation i in mb.invokes)
                    if (i.due <= time + 1e-6) due.Add(new KeyValuePair<MonoBehaviour, MonoBehaviour.Invocation>(mb, i));
            due.Sort((a, b) => a.Value.due.CompareTo(b.Value.due));
            foreach (KeyValuePair<MonoBehaviour, MonoBehaviour.Invocation> p in due) {
                if (p.Key.destroyed || !p.Key.invokes.Contains(p.Value)) continue;
                if (p.Value.repeat > 0f) p.Value.due += p.Value.repeat; else p.Key.invokes.Remove(p.Value);
                p.Key.fMessage(p.Value.name, null);
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                foreach (Coroutine c in mb.coroutines.ToArray()) {
                    if (mb.destroyed || c.done || c.steppedFrame == frameCount || !c.fReady()) continue;
                    c.fStep();
                    if (c.done) mb.coroutines.Remove(c);
                }
        }

        // Quit, destroys that are due, then the scene loads asked for during the frame.
        static void EndOfFrame()
        {
            if (quitRequested) {
                quitRequested = quitCancelled = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.awoken && !mb.destroyed) mb.fMessage("OnApplicationQuit", null);
                if (!quitCancelled) {
                    quit = true;
                    foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
                    return;
                }
            }
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
                if (d.Value <= time + 1e-6) { destroys.Remove(d); DestroyNow(d.Key); }
            if (sceneToLoad != null) {
                string name = sceneToLoad;
                sceneToLoad = null;
                Build(name, LoadSceneMode.Single);
            }
            foreach (AsyncOperation op in loads.ToArray()) {
                if (op.progress < 0.9f) { op.progress = Math.Min(0.9f, op.progress + 0.3f); continue; }
                loads.Remove(op);
                Build(op.sceneName, op.mode);
                op.progress = 1f;
                op.isDone = true;
            }
        }

        // A single load first destroys every object not kept by DontDestroyOnLoad.
        internal static void Build(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single) {
                foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && go.sceneName != null) DestroyNow(go);
                scenes.Clear();
            }
            scenes.Add(name);
            if (mode == LoadSceneMode.Single || activeScene == null) activeScene = name;
            loadingScene = name;
            try { if (sceneBuilder != null) sceneBuilder(name); }
            finally { loadingScene = null; }
            Flush();
            SceneManager.fLoaded(name, mode);
        }

        internal static void Unload(string name)
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && go.sceneName == name) DestroyNow(go);
            scenes.Remove(name);
            if (activeScene == name) activeScene = scenes.Count > 0 ? scenes[0] : null;
        }

        // OnDisable then OnDestroy for everything that goes, then the objects equal null.
        internal static void DestroyNow(Object obj)
        {
            if (obj == null || obj is Transform) return;
            List<Component> list = new List<Component>();
            GameObject go = obj as GameObject;
            if (go != null) go.Collect(typeof(Component), true, list);
            else if (obj is Component) list.Add((Component)obj);
            else { obj.destroyed = true; return; }
            foreach (Component c in list) {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.onEnabled && !mb.destroyed) { mb.onEnabled = false; mb.fMessage("OnDisable", null); }
            }
            foreach (Component c in list) {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.awoken && !mb.destroyed) mb.fMessage("OnDestroy", null);
            }
            if (go != null && go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            if (go == null) list[0].go.components.Remove(list[0]);
            foreach (Component c in list) {
                c.destroyed = true;
                if (c is Transform) c.go.destroyed = true;
                if (c is MonoBehaviour) { ((MonoBehaviour)c).coroutines.Clear(); ((MonoBehaviour)c).invokes.Clear(); }
            }
            behaviours.RemoveAll(b => b.destroyed);
            pending.RemoveAll(b => b.destroyed);
            objects.RemoveAll(o => o.destroyed);
        }
    }
}
