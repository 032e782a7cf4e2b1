// Stands in for the Unity player loop: scenes, frames and the mouse. Engine is the stand-in's own
// control surface for host/ and the tests; Unity has no such class.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> dying = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string active, loading;
        internal static bool pressed;

        // The objects in the scene and the kept ones, in creation order.
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        // Removes every object not kept, makes the scene active and builds it.
        public static void LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Console.WriteLine("scene " + name + " is not in the build");
                return;
            }
            objects.RemoveAll(o => !Root(o).kept);
            active = name;
            Console.WriteLine("scene " + name);
            int first = objects.Count;
            build();
            Awake(first);
        }

        // Presses the mouse at a world point for the next frame.
        public static void Press(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            pressed = true;
        }

        public static void Frame()
        {
            var now = objects.ToArray();
            foreach (var o in now)
                foreach (var s in o.GetComponents<MonoBehaviour>())
                    if (!s.started) { s.started = true; Call(s, "Start"); }
            var boxes = Array.ConvertAll(now, o => o.GetComponent<BoxCollider2D>());
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    if (boxes[i] != null && boxes[j] != null && Touches(boxes[i], boxes[j].transform.position, boxes[j].size))
                    {
                        foreach (var s in now[i].GetComponents<MonoBehaviour>()) Call(s, "OnTriggerStay2D", boxes[j]);
                        foreach (var s in now[j].GetComponents<MonoBehaviour>()) Call(s, "OnTriggerStay2D", boxes[i]);
                    }
            foreach (var o in now)
                foreach (var s in o.GetComponents<MonoBehaviour>()) Call(s, "Update");
            foreach (var o in dying)
            {
                o.transform.parent = null;
                Drop(o);
            }
            dying.Clear();
            if (loading != null)
            {
                var name = loading;
                loading = null;
                LoadScene(name);
            }
            pressed = false;
        }

        public static void Reset()
        {
            objects.Clear();
            dying.Clear();
            scenes.Clear();
            Resources.assets.Clear();
            active = loading = null;
            pressed = false;
        }

        // Whether the box holds a box of the given size at p (a point when the size is 0).
        internal static bool Touches(BoxCollider2D box, Vector3 p, Vector2 size)
        {
            var c = box.transform.position;
            return Math.Abs(p.x - c.x) * 2 < box.size.x + size.x && Math.Abs(p.y - c.y) * 2 < box.size.y + size.y;
        }

        internal static void Awake(int first)
        {
            foreach (var o in objects.GetRange(first, objects.Count - first))
                foreach (var s in o.GetComponents<MonoBehaviour>()) Call(s, "Awake");
        }

        // Takes an object and its children out of the scene.
        internal static void Drop(GameObject o)
        {
            objects.Remove(o);
            foreach (Transform child in o.transform) Drop(child.gameObject);
        }

        static GameObject Root(GameObject o)
        {
            var t = o.transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        // Scripts' methods are found by name, private or public, as Unity does.
        static void Call(MonoBehaviour s, string method, params object[] args)
        {
            var m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(s, args);
        }
    }
}
