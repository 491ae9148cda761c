// Stand-in for the Unity engine's assets, renderers, colliders and sound: Resources reads blank sprite sheets
// (Resources/<path>.png beside the running assemblies), AudioSource prints what it plays.
using System;
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class Renderer : Behaviour { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class BoxCollider2D : Behaviour { }

    public static class Resources
    {
        private static string SheetPath(string path)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", path + ".png");
        }

        /// <summary>As for a sprite sheet: the Texture2D first, then its square frames side by side (W/H of them).</summary>
        public static Object[] LoadAll(string path)
        {
            string file = SheetPath(path);
            if (!File.Exists(file))
                return new Object[0];
            byte[] png = File.ReadAllBytes(file);
            // Width and height are read from the PNG header (big-endian, bytes 16 to 23), and the
            // sheet is cut into square frames: 64x16 gives a texture and four sprites. Unity
            // instead returns the sprites as sliced at import.
            int width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
            int height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
            Object[] assets = new Object[1 + width / height];
            assets[0] = new Texture2D { name = path };
            for (int i = 1; i < assets.Length; i++)
                assets[i] = new Sprite { name = path + "_" + (i - 1) };
            return assets;
        }

        public static Object Load(string path)
        {
            return File.Exists(SheetPath(path)) ? new Texture2D { name = path } : null;
        }
    }

    public class AudioSource : Behaviour
    {
        private float level = 1f;

        public float volume { get { return level; } set { level = Math.Max(0f, Math.Min(1f, value)); } }
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null)
                return;
            Console.WriteLine("Playing " + clip.name);
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class WWW
    {
        private readonly string file;

        /// <summary>Reads a file:// URL's file.</summary>
        public WWW(string url)
        {
            file = url.Substring("file://".Length);
        }

        public AudioClip GetAudioClip(bool threeD)
        {
            return File.Exists(file) ? new AudioClip { name = Path.GetFileNameWithoutExtension(file) } : null;
        }

        public void Dispose() { }
    }
}
