// Stand-in for Unity's engine: Resources.Load and the assets it gives (TextAsset, Texture2D, Sprite); art is a blank placeholder.
using System;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // The size comes from the PNG or JPEG header; pixels are not decoded. Unity shows an 8x8 texture for what it cannot read.
        internal static Texture2D fFromFile(string path)
        {
            byte[] b = File.ReadAllBytes(path);
            Texture2D t = new Texture2D(8, 8);
            t.name = Path.GetFileNameWithoutExtension(path);
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P') { t.width = Big(b, 16, 4); t.height = Big(b, 20, 4); }
            else if (b.Length > 4 && b[0] == 0xFF && b[1] == 0xD8)
                for (int i = 2; i + 9 < b.Length; i += 2 + Big(b, i + 2, 2)) {
                    byte m = b[i + 1];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) { t.height = Big(b, i + 5, 2); t.width = Big(b, i + 7, 2); break; }
                }
            return t;
        }
        static int Big(byte[] b, int at, int n) { int v = 0; for (int i = 0; i < n; i++) v = (v << 8) | b[at + i]; return v; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite s = new Sprite();
            s.name = texture.name;
            return s;
        }
    }

    public static class Resources
    {
        static readonly string[] textTypes = { ".xml", ".txt", ".bytes" }, imageTypes = { ".png", ".jpg" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        // Texts from Player.resourceTexts, then from the output's Resources folder; a sprite or texture asked for by type is a blank placeholder.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), text;
            if (systemTypeInstance != typeof(Sprite) && systemTypeInstance != typeof(Texture2D)) {
                if (!Player.resourceTexts.TryGetValue(path, out text))
                    foreach (string ext in textTypes) if (File.Exists(file + ext)) { text = File.ReadAllText(file + ext); break; }
                if (text != null) { TextAsset a = new TextAsset(text); a.name = Path.GetFileName(path); return a; }
            }
            Texture2D tex = null;
            foreach (string ext in imageTypes) if (File.Exists(file + ext)) { tex = Texture2D.fFromFile(file + ext); break; }
            if (tex == null && systemTypeInstance != typeof(Sprite) && systemTypeInstance != typeof(Texture2D)) return null;
            if (tex == null) { tex = new Texture2D(0, 0); tex.name = Path.GetFileName(path); }
            return systemTypeInstance == typeof(Sprite) ? Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f), 100f) : tex;
        }
    }
}
