// Stand-in for the Unity engine (not Unity's code): time, input, resources and the built-in
// components the game's scripts use. No renderer and no sound device: sprites only keep their
// settings and clips play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> touches = new HashSet<KeyCode>();
        internal static readonly HashSet<int> boutons = new HashSet<int>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return touches.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return boutons.Contains(button); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> entrees = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return entrees.TryGetValue(path, out Object o) ? o as T : null;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip) { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color = new Color(1f, 1f, 1f);
    }

    /// <summary>2D shapes in x and y; the size is scaled by the object's |localScale|.</summary>
    public abstract class Collider2D : Component
    {
        public bool isTrigger;

        internal Vector3 Centre { get { return transform.position; } }
        internal float EchelleX { get { return System.Math.Abs(transform.localScale.x); } }
        internal float EchelleY { get { return System.Math.Abs(transform.localScale.y); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }

        // 100 pixels to a unit from the world origin; z is the camera's z plus the given z.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x / 100f, position.y / 100f, transform.position.z + position.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
