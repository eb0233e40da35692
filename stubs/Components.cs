// Stand-in for the Unity engine, not the engine itself: the plain components, assets and scene
// calls that the scripts use; nothing is drawn or heard, the state is kept for the start to show
// (shared/ENGINE.md, points 7, 8, 11 and 12).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum ForceMode2D
    {
        Impulse
    }

    // No gravity; mass 1.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector2 position)
        {
            this.position = position;
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    // Orthographic; the view spans orthographicSize above and below the camera.
    public class Camera : Component
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            float half = orthographicSize;
            return new Vector3(centre.x + (position.x / Screen.width * 2 - 1) * half * Screen.width / Screen.height,
                centre.y + (position.y / Screen.height * 2 - 1) * half, centre.z + position.z);
        }
    }

    // Keeps the last trigger set.
    public class Animator : Component
    {
        public string trigger;

        public void SetTrigger(string name)
        {
            trigger = name;
        }
    }

    // Named by its object; Engine.sounds lists what was played and stopped.
    public class AudioSource : Component
    {
        public void Play()
        {
            Engine.sounds.Add(gameObject.name);
        }

        public void Stop()
        {
            Engine.sounds.Add(gameObject.name + " stopped");
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    // The start registers the scenes in build order and the builder that makes each one.
    public static class SceneManager
    {
        public static string[] scenes = new string[0];
        public static Action<int> build;
        internal static Scene active;

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(Array.IndexOf(scenes, sceneName));
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
