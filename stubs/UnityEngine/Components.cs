// Stands in for Unity: the built-in components, assets and services the scripts call. Sound and
// opened pages are printed, one line each, as they happen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
        public Vector2 size;
    }

    public class Collider2D : Component { }

    // The box's centre is the object's world position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public static class Physics2D
    {
        // The newest collider whose box holds the point, else null.
        public static Collider2D OverlapPoint(Vector2 point)
        {
            for (int i = Engine.objects.Count - 1; i >= 0; i--)
            {
                var box = Engine.objects[i].GetComponent<BoxCollider2D>();
                if (box != null && Engine.Touches(box, point, new Vector2())) return box;
            }
            return null;
        }
    }

    // The stand-in's screen is measured in world units.
    public class Camera : Component
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.pressed; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // The stand-in's own member: the host adds its assets under a path; they leave the scene.
        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject) Engine.Drop((GameObject)asset);
        }

        public static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var folder = path.TrimEnd('/') + "/";
            return assets.Where(a => a.Key.StartsWith(folder)).Select(a => a.Value).OfType<T>().ToArray();
        }
    }

    public static class Application
    {
        // The scene loads at the end of the frame.
        public static void LoadLevel(string name) { Engine.loading = name; }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine(gameObject.name + ": play " + clip.name + " volume " + volume + " loop " + loop);
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine(gameObject.name + ": stop");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine(gameObject.name + ": one-shot " + clip.name + " volume " + volumeScale);
        }
    }
}
