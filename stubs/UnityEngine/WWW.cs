// Stand-in for Unity's engine: WWW, which here reads a local file:// path at once.
using System.IO;

namespace UnityEngine
{
    public class WWW : YieldInstruction
    {
        readonly string path;

        public WWW(string url)
        {
            path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (!(path.Length > 2 && path[2] == ':')) path = "/" + path.TrimStart('/');
            else path = path.TrimStart('/');
        }

        public Texture2D texture { get { return File.Exists(path) ? Texture2D.fFromFile(path) : new Texture2D(8, 8); } }

        // The clip carries the file's name; its samples are not decoded. A missing file throws.
        public AudioClip audioClip {
            get {
                if (!File.Exists(path)) throw new FileNotFoundException("WWW: no file", path);
                return AudioClip.Create(Path.GetFileNameWithoutExtension(path), 0, 1, 44100, false);
            }
        }

        // Nothing is held open: the file is read when a value is asked for.
        public void Dispose() { }
    }
}
