// Stand-in for Unity's engine: GameObject, a node of the scene tree holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal string sceneName;   // scene of a root object; null once DontDestroyOnLoad

        public GameObject(string name)
        {
            this.name = name;
            sceneName = Player.NewObjectScene();
            Transform t = new Transform();
            t.go = this;
            this.components.Add(t);
            Player.objects.Add(this);
        }

        internal string sceneOf() { return transform.root.gameObject.sceneName; }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Player.Activate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            if (c is RectTransform) {
                // A RectTransform takes the place of the plain Transform.
                Transform old = transform;
                RectTransform rt = (RectTransform)c;
                rt.localPosition = old.localPosition; rt.localRotation = old.localRotation; rt.localScale = old.localScale;
                rt.children = old.children;
                foreach (Transform child in rt.children) child.parentT = rt;
                rt.parentT = old.parentT;
                if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
                components[0] = rt;
                return rt;
            }
            components.Add(c);
            if (c is MonoBehaviour) { Player.Added((MonoBehaviour)c, Player.inFrame); Player.Sync((MonoBehaviour)c); }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> all = new List<Component>();
            Collect(typeof(T), includeInactive, all);
            T[] result = new T[all.Count];
            for (int i = 0; i < all.Count; i++) result[i] = (T)(object)all[i];
            return result;
        }

        internal void Collect(Type type, bool includeInactive, List<Component> into)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components) if (type.IsInstanceOfType(c)) into.Add(c);
            foreach (Transform child in transform.children) child.gameObject.Collect(type, includeInactive, into);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            // Reaches the behaviours even when the object is inactive, unlike Unity, which sends
            // no messages to inactive objects.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && ((MonoBehaviour)c).fMessage(methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // To every active object of the tree.
        public void BroadcastMessage(string methodName)
        {
            List<Component> all = new List<Component>();
            Collect(typeof(MonoBehaviour), false, all);
            bool received = false;
            foreach (Component c in all)
                if (((MonoBehaviour)c).fMessage(methodName, null)) received = true;
            if (!received) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
    }
}
