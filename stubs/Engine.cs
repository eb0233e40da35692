// Stand-in for the Unity engine, not the engine itself: the frame loop that sends the scripts'
// messages, runs coroutines, moves bodies, reports touches and loads scenes (shared/ENGINE.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // The objects of the loaded scene, in creation order; prefabs are not among them.
        public static List<GameObject> objects = new List<GameObject>();
        // The names of the sounds played (and stopped) since the start last cleared it.
        public static List<string> sounds = new List<string>();

        internal static double now;
        internal static int pendingScene = -1;
        static double fixedTime;
        static List<Routine> routines = new List<Routine>();
        static Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double>();
        static HashSet<(Rigidbody2D, Rigidbody2D)> touching = new HashSet<(Rigidbody2D, Rigidbody2D)>();
        static HashSet<GameObject> seen = new HashSet<GameObject>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        // Takes a prefab and its children out of the scene: it is never updated, found or touched.
        public static void Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                Prefab(child.gameObject);
            }
        }

        // One frame of 0.02 s: Awake and Start, fixed steps, Update, coroutines, visibility,
        // removals, then a scene load that was asked for.
        public static void Frame()
        {
            // Every frame is 0.02 s times Time.timeScale, so deltaTime never varies. In Unity,
            // deltaTime is the measured time of the last frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            now += 0.02 * Time.timeScale;

            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = Send(b, "Awake");
            }

            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started))
            {
                b.started = Send(b, "Start");
            }

            fixedTime += 0.02 * Time.timeScale;
            while (fixedTime >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTime -= Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics();
            }

            Each("Update");

            foreach (Routine r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (r.due <= now + 1e-6)
                {
                    Step(r);
                }
            }

            Visibility();

            foreach (GameObject o in doomed.Where(d => d.Value <= now + 1e-6).Select(d => d.Key).ToList())
            {
                doomed.Remove(o);
                Remove(o);
            }

            Input.EndFrame();
            if (pendingScene >= 0)
            {
                Load();
            }
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(o => o.activeInHierarchy).ToList();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled))
            {
                Send(b, message);
            }
        }

        // Calls the named method, public or private, when the object is active; false when it is not.
        internal static bool Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!b.gameObject.activeInHierarchy)
            {
                return false;
            }

            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo method))
            {
                method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(b.GetType(), message)] = method;
            }

            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
            return true;
        }

        static void SendAll(GameObject o, string message, params object[] args)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                Send(b, message, args);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        static void Step(Routine r)
        {
            routines.Remove(r);
            if (r.body.MoveNext())
            {
                // Every yield must be a WaitForSeconds: a coroutine that yields null or anything
                // else throws here, where Unity would resume it on the next frame.
                r.due = now + ((WaitForSeconds)r.body.Current).seconds;
                routines.Add(r);
            }
        }

        // Moves every body by its velocity, then reports each touch that begins to both sides.
        static void Physics()
        {
            List<Rigidbody2D> bodies = Live().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList();
            foreach (Rigidbody2D b in bodies)
            {
                b.position += b.velocity * Time.fixedDeltaTime;
            }

            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Rigidbody2D a = bodies[i], b = bodies[j];
                    float dx = a.position.x - b.position.x, dy = a.position.y - b.position.y;
                    // Any two bodies whose centres are less than 1 unit apart touch, whatever
                    // their shape and without colliders. Unity reports OnCollisionEnter2D only
                    // between Collider2D shapes.
                    if (dx * dx + dy * dy >= 1)
                    {
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
        }

        static void Visibility()
        {
            Camera camera = Camera.main;
            if (camera == null)
            {
                return;
            }

            Vector3 corner = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
            Vector3 centre = camera.transform.position;
            foreach (GameObject o in Live())
            {
                Vector3 p = o.transform.position;
                if (Math.Abs(p.x - centre.x) <= corner.x - centre.x && Math.Abs(p.y - centre.y) <= corner.y - centre.y)
                {
                    seen.Add(o);
                }
                else if (seen.Remove(o))
                {
                    // Visibility here depends only on the object's position inside the camera's
                    // view, for any live object. Unity sends OnBecameInvisible only to objects
                    // with a Renderer, judged by its bounds.
                    SendAll(o, "OnBecameInvisible");
                }
            }
        }

        internal static void Destroy(GameObject o, double delay)
        {
            double due = now + delay;
            if (!doomed.TryGetValue(o, out double before) || due < before)
            {
                doomed[o] = due;
            }
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            seen.Remove(o);
            foreach (Transform child in o.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        // Every object of the old scene goes (static fields stay) and the new one is built.
        static void Load()
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
            }

            objects.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            seen.Clear();
            SceneManager.active = new Scene { buildIndex = pendingScene, name = SceneManager.scenes[pendingScene] };
            pendingScene = -1;
            SceneManager.build(SceneManager.active.buildIndex);
        }
    }
}
