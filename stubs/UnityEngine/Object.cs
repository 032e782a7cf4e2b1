// Stands in for Unity: the object model (Object, GameObject, Component, MonoBehaviour, Transform).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // A copy in the scene: children too, each component a new instance with the public fields copied.
        public static GameObject Instantiate(GameObject original)
        {
            int first = Engine.objects.Count;
            var copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            Engine.Awake(first);
            return copy;
        }

        static GameObject Copy(GameObject src, Transform parent)
        {
            var go = new GameObject(src.name) { tag = src.tag };
            go.transform.parent = parent;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.GetComponents<Component>())
            {
                var n = go.Add((Component)Activator.CreateInstance(c.GetType()));
                // Only public instance fields are copied, and by reference, so a copy shares
                // arrays such as Chr with its prefab. Unity also copies private [SerializeField]
                // fields and gives each clone its own copy of serialized arrays.
                foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    f.SetValue(n, f.GetValue(c));
            }
            foreach (Transform child in src.transform) Copy(child.gameObject, go.transform);
            return go;
        }

        // Takes effect at the end of the frame, children included.
        public static void Destroy(GameObject obj) { Engine.dying.Add(obj); }

        public static void DontDestroyOnLoad(GameObject target) { target.kept = true; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> comps = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        // The scene's objects, children included, and the kept ones; never assets.
        public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }

        public T GetComponent<T>() where T : Component { return comps.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : Component { return comps.OfType<T>().ToArray(); }
        public T AddComponent<T>() where T : Component, new() { return Add(new T()); }

        internal T Add<T>(T c) where T : Component
        {
            c.gameObject = this;
            // The Transform is left out of comps, so GetComponent<Transform>() gives null and
            // GetComponents<Component>() omits it. Unity returns the Transform in both cases.
            if (!(c is Transform)) comps.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    // World position = parent's world position + localPosition; rotation and scale are stored only.
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform up;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return up; }
            set
            {
                var p = position;
                if (up != null) up.children.Remove(this);
                up = value;
                if (up != null) up.children.Add(this);
                position = p;
            }
        }

        public Vector3 position
        {
            get { return up == null ? localPosition : up.position + localPosition; }
            set { localPosition = up == null ? value : value - up.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
