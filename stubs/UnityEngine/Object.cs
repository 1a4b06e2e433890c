// Stand-in for the Unity engine (not Unity's code): Object, GameObject, Component, MonoBehaviour and
// Transform, with only the members the game's scripts call. The scene itself lives in Moteur.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string nom;
        internal bool detruit;

        public virtual string name { get { return nom; } set { nom = value; } }

        internal virtual bool Vivant { get { return !detruit; } }

        // As in Unity, a destroyed object equals null, but two objects are equal only if they are one.
        public static bool operator ==(Object a, Object b)
        {
            if (a is null && b is null) return true;
            if (b is null) return !a.Vivant;
            if (a is null) return !b.Vivant;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static GameObject Instantiate(GameObject original)
        {
            return Moteur.Cloner(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Moteur.Cloner(original, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject go && go != null)
                Moteur.destructions.Add((go, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> composants = new List<Component>();
        internal bool horsScene;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AjouterComposant(typeof(Transform));
            Moteur.objets.Add(this);
        }

        public T GetComponent<T>() where T : class
        {
            return composants.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AjouterComposant(typeof(T));
        }

        // Runs the component's parameterless constructor, a private one too, as Unity does.
        internal Component AjouterComposant(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            composants.Add(c);
            if (c is MonoBehaviour) Moteur.scripts.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Moteur.objets.FirstOrDefault(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Moteur.objets.Where(o => o.tag == tag).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Moteur.objets.FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool Vivant { get { return gameObject is not null && gameObject.Vivant; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>World position = parent's world position + local offset, with no rounding on the way.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform pere;
        internal readonly List<Transform> enfants = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return pere is null ? localPosition : pere.position + localPosition; }
            set { localPosition = pere is null ? value : value - pere.position; }
        }

        public Transform parent
        {
            get { return pere; }
            set
            {
                Vector3 monde = position;
                pere?.enfants.Remove(this);
                pere = value;
                pere?.enfants.Add(this);
                position = monde;
            }
        }

        public Transform GetChild(int index) { return enfants[index]; }

        // A copy, so that children destroyed while a loop walks them do not break it.
        public IEnumerator GetEnumerator() { return enfants.ToList().GetEnumerator(); }
    }
}
