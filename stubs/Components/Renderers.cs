// Stand-in for Unity's engine: renderers, colliders, Font, Material, ParticleSystem and TMPro.TextMeshPro as value holders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class Material : Object { }

    public struct CharacterInfo
    {
        public int index, size;
        public FontStyle style;
    }

    public class Font : Object
    {
        public CharacterInfo[] characterInfo = new CharacterInfo[0];

        public Font(string name) { this.name = name; }

        /// <summary>
        /// Does nothing here, so characterInfo stays empty; Unity adds the requested characters to
        /// the font texture and fills characterInfo.
        /// </summary>
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        /// <summary>
        /// Spawns no particles, unlike Unity, which emits count particles at once.
        /// </summary>
        public void Emit(int count) { }
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.MonoBehaviour
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;
        public UnityEngine.Color32 faceColor = new UnityEngine.Color32(255, 255, 255, 255);
        public int sortingOrder;
    }
}
