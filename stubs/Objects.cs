// Stand-in for the Unity engine, not the engine itself: objects, components, transforms and the
// copying of prefabs (shared/ENGINE.md, points 4 to 6).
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

        // Copies the object, its children and its components; fields that pointed into the original
        // point into the copy.
        public static GameObject Instantiate(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, null, map);
            foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(pair.Key);
                        f.SetValue(pair.Value, value != null && map.TryGetValue(value, out object mapped) ? mapped : value);
                    }
                }
            }

            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                Component twin = (Component)Activator.CreateInstance(c.GetType());
                twin.gameObject = copy;
                copy.components.Add(twin);
                map[c] = twin;
            }

            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, map);
            }

            return copy;
        }

        // Removed at the end of the frame, or after t seconds of scaled time.
        public static void Destroy(GameObject obj, float t = 0f)
        {
            if (obj != null && !obj.destroyed)
            {
                Engine.Destroy(obj, t);
            }
        }

        // The components of type T on the objects active in the scene.
        public static T[] FindObjectsOfType<T>()
        {
            return Engine.Live().SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // A name, or a path such as "Canvas/Text" matched from its last part up; active objects only.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return Engine.Live().FirstOrDefault(o => Matches(o.transform, path, path.Length - 1));
        }

        static bool Matches(Transform t, string[] path, int i)
        {
            return i < 0 || (t != null && t.gameObject.name == path[i] && Matches(t.parent, path, i - 1));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken;
        internal bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        // A disabled behaviour gets no Update or FixedUpdate; its coroutines go on.
        public bool enabled = true;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        Vector3 local;
        public Quaternion rotation;

        // World position; children keep their offset from their parent.
        public Vector3 position
        {
            get { return parent == null ? local : parent.position + local; }
            set { local = parent == null ? value : value - parent.position; }
        }

        public Vector3 up
        {
            get { return new Vector3(-Mathf.Sin(rotation.angle * Mathf.PI / 180), Mathf.Cos(rotation.angle * Mathf.PI / 180), 0); }
        }

        // Keeps the world position, as the engine does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = world;
        }

        // Turns the object about the point in the 2D plane: counter-clockwise about forward, clockwise about back.
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            float a = angle * axis.z * Mathf.PI / 180;
            Vector3 d = position - point;
            position = point + new Vector3(d.x * Mathf.Cos(a) - d.y * Mathf.Sin(a), d.x * Mathf.Sin(a) + d.y * Mathf.Cos(a), d.z);
            rotation.angle += angle * axis.z;
        }
    }
}
