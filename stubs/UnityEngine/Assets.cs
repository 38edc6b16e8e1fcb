// Stand-in for the game engine: assets loaded from Resources/, the immediate-mode GUI, audio and
// sprites. Audio prints what it plays, one line each.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// Finds the file under Resources/ beside the program with that path and any extension;
        /// null where there is none. An image takes its size from the PNG header.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            string file = files[0];
            Object asset;
            if (systemTypeInstance == typeof(Texture2D))
            {
                asset = Image(file);
            }
            else if (systemTypeInstance == typeof(Sprite))
            {
                asset = new Sprite { texture = Image(file) };
            }
            else if (systemTypeInstance == typeof(GUISkin))
            {
                asset = new GUISkin();
            }
            else
            {
                asset = new AudioClip();
            }
            asset.name = name;
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        static Texture2D Image(string file)
        {
            byte[] png = File.ReadAllBytes(file);
            return new Texture2D
            {
                width = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(png, 16, 4)),
                height = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(png, 20, 4))
            };
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class AudioClip : Object
    {
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static int depth;

        /// <summary>
        /// What the last frame's OnGUI calls drew: label texts, and textures and buttons in brackets.
        /// </summary>
        public static readonly List<string> drawn = new List<string>();

        public static void Label(Rect position, string text)
        {
            drawn.Add(text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add("[" + image.name + "]");
        }

        /// <summary>
        /// True on the frame that the mouse goes down inside the button.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            drawn.Add("[" + text + "]");
            Vector3 mouse = Input.mousePosition;
            return Input.GetMouseButtonDown(0) && mouse.x >= position.x && mouse.x <= position.x + position.width && mouse.y >= position.y && mouse.y <= position.y + position.height;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake;
        public AudioRolloffMode rolloffMode;

        public void Play()
        {
            if (clip != null)
            {
                Console.WriteLine("audio: plays " + clip.name + (loop ? " in a loop" : ""));
            }
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("audio: plays " + clip.name + " once");
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.UI
{
}
