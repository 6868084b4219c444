// Stand-in for Unity's engine: Transform and RectTransform, the scene tree with local and world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stores local placement and derives world values through the parent chain; reparenting syncs
    /// the moved object's behaviours through Player.Activate.
    /// </summary>
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException, where Unity throws
        /// UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            if (parentT != null) { parentT.children.Remove(this); if (p == null) go.sceneName = parentT.gameObject.sceneOf(); }
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
            Player.Activate(go);
        }

        public Vector3 position {
            get { return parentT == null ? localPosition : parentT.fToWorld(localPosition); }
            set {
                if (parentT == null) { localPosition = value; return; }
                Vector3 ps = parentT.lossyScale, p = parentT.position;
                Vector3 d = Quaternion.Inverse(parentT.rotation) * (value - p);
                localPosition = new Vector3(d.x / ps.x, d.y / ps.y, d.z / ps.z);
            }
        }
        public Quaternion rotation {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale {
            get {
                Vector3 s = localScale;
                if (parentT == null) return s;
                Vector3 ps = parentT.lossyScale;
                return new Vector3(s.x * ps.x, s.y * ps.y, s.z * ps.z);
            }
        }

        // Moves along the object's own axes.
        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

        internal Vector3 fToWorld(Vector3 local)
        {
            Vector3 s = lossyScale;
            return position + rotation * new Vector3(local.x * s.x, local.y * s.y, local.z * s.z);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Both values are only stored here and move nothing, unlike Unity, where setting
        /// anchoredPosition moves the transform.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
    }
}
