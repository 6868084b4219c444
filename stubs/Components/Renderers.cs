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

        public Font() { }
        public Font(string name) { this.name = name; }

        // Adds a glyph entry for each character of that size and style not yet in characterInfo.
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            List<CharacterInfo> list = new List<CharacterInfo>(characterInfo ?? new CharacterInfo[0]);
            foreach (char c in characters)
                if (!list.Exists(i => i.index == c && i.size == size && i.style == style))
                    list.Add(new CharacterInfo { index = c, size = size, style = style });
            characterInfo = list.ToArray();
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        // Counts the particles emitted; none die here.
        public int particleCount { get; private set; }
        public void Emit(int count) { particleCount += count; }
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
