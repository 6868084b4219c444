// Stand-in for Unity's engine: UnityEngine.Object, the base of every engine object (destroyed equals null, Destroy, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates UnityEngine.Object. A destroyed object compares equal to null, and Destroy is
    /// queued on Player, which carries it out. Instantiate copies a GameObject tree with
    /// MemberwiseClone, uses reflection to point fields into the copied tree at the clones, then
    /// registers and wakes the new behaviours.
    /// </summary>
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public string name {
            get { return this is Component ? ((Component)this).gameObject.objectName : objectName; }
            set { if (this is Component) ((Component)this).gameObject.objectName = value; else objectName = value; }
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object other) { return this == (other as Object); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }

        // Destroy takes effect at the end of the frame (or after t seconds of simulated time).
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            Player.destroys.Add(new KeyValuePair<Object, double>(obj, Player.time + t));
        }


        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = GameObjectOf(target);
            // Given an object below the root, this stub keeps its whole root tree, whereas Unity
            // only acts on root objects and logs a warning otherwise.
            if (go != null) go.transform.root.gameObject.sceneName = null;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Object clone = Clone(original, parent);
            Transform t = GameObjectOf(clone).transform;
            t.position = position;
            t.rotation = rotation;
            Player.Activate(t.gameObject);
            return clone;
        }
        public static Object Instantiate(Object original, Transform parent)
        {
            Object clone = Clone(original, parent);
            if (GameObjectOf(clone) != null) Player.Activate(GameObjectOf(clone));
            return clone;
        }

        static GameObject GameObjectOf(Object o) { return o is Component ? ((Component)o).gameObject : o as GameObject; }

        // Copies the whole GameObject tree of original (or the object itself when it is no scene object),
        // then points every reference into that tree at its clone. Under a parent the local placement is kept,
        // else the world one.
        static Object Clone(Object original, Transform parent)
        {
            GameObject srcGo = GameObjectOf(original);
            // A null original reaches MemberwiseClone here and throws NullReferenceException,
            // whereas Unity's Instantiate throws ArgumentException.
            if (srcGo == null) return (Object)original.MemberwiseClone();
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<MonoBehaviour> fresh = new List<MonoBehaviour>();
            GameObject root = CloneTree(srcGo, map, fresh);
            root.objectName += "(Clone)";
            foreach (object o in map.Values) Remap(o, map);
            Transform t = root.transform;
            t.parentT = parent;
            if (parent != null) parent.children.Add(t);
            else { t.position = srcGo.transform.position; t.rotation = srcGo.transform.rotation; }
            foreach (MonoBehaviour mb in fresh) Player.Added(mb, true);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<MonoBehaviour> fresh)
        {
            GameObject go = (GameObject)src.MemberwiseClone();
            go.sceneName = Player.NewObjectScene();
            map[src] = go;
            go.components = new List<Component>();
            foreach (Component c in src.components) {
                Component cc = (Component)c.MemberwiseClone();
                map[c] = cc;
                go.components.Add(cc);
                MonoBehaviour mb = cc as MonoBehaviour;
                if (mb != null) { mb.fResetState(); fresh.Add(mb); }
            }
            Transform t = go.transform;
            t.children = new List<Transform>();
            foreach (Transform child in src.transform.children) {
                GameObject cg = CloneTree(child.gameObject, map, fresh);
                cg.transform.parentT = t;
                t.children.Add(cg.transform);
            }
            Player.objects.Add(go);
            return go;
        }

        // Fields that lead inside the copied tree (also inside arrays and lists) are pointed at the clones.
        static void Remap(object o, Dictionary<object, object> map)
        {
            for (Type type = o.GetType(); type != null && type != typeof(object); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (type == typeof(Transform) || type == typeof(GameObject) || type == typeof(MonoBehaviour)) continue;
                    object v = f.GetValue(o);
                    if (v == null) continue;
                    object m;
                    if (v is Object) { if (map.TryGetValue(v, out m)) f.SetValue(o, m); }
                    else if (v is Array) {
                        Array a = (Array)((Array)v).Clone();
                        if (a.Rank == 1 && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
                            for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i); if (e != null && map.TryGetValue(e, out m)) a.SetValue(m, i); }
                        f.SetValue(o, a);
                    }
                    else if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
                        IList l = (IList)Activator.CreateInstance(v.GetType(), v);
                        for (int i = 0; i < l.Count; i++) { object e = l[i]; if (e != null && map.TryGetValue(e, out m)) l[i] = m; }
                        f.SetValue(o, l);
                    }
                }
        }
    }
}
