// Stand-in for the Unity engine (not Unity's code): objects, components, behaviours and transforms,
// with only the members the game calls. Engine.cs drives them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>False when null or destroyed, as in Unity.</summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        /// <summary>Clones a GameObject with its children and components as an active scene object.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
        {
            GameObject clone = (original as GameObject).Clone(parent);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Awake(clone);
            return clone as T;
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.pendingDestroy.Add((GameObject)obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            GameObject go = (GameObject)obj;
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) DestroyImmediate(child.gameObject);
            foreach (MonoBehaviour behaviour in go.Behaviours().Where(b => b.awoken))
            {
                if (go.activeInHierarchy) behaviour.Send("OnDisable");
                behaviour.Send("OnDestroy");
            }
            go.transform.SetParent(null);
            go.destroyed = true;
            Engine.objects.Remove(go);
        }

        /// <summary>There is one scene only, so nothing is unloaded.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal IEnumerable<MonoBehaviour> Behaviours()
        {
            return components.OfType<MonoBehaviour>().ToList();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Enable(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Sends OnEnable or OnDisable down the hierarchy when the object turns on or off.</summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was == activeInHierarchy || !inScene || !Engine.loaded) return;
            foreach (GameObject go in Hierarchy().Where(o => o.activeSelf))
            {
                foreach (MonoBehaviour behaviour in go.Behaviours())
                {
                    if (value) Engine.Enable(behaviour);
                    else if (behaviour.awoken) behaviour.Send("OnDisable");
                }
            }
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            return new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Hierarchy()));
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            clone.transform.SetParent(parent);
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localEulerAngles = transform.localEulerAngles;
            clone.transform.localScale = transform.localScale;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                clone.components.Add(component.CloneFor(clone));
            }
            foreach (Transform child in transform.children) child.gameObject.Clone(clone.transform);
            return clone;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }
    }

    /// <summary>Messages (Awake, Start, Update ...) are found by name, private ones too, as Unity does.</summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour clone = (MonoBehaviour)base.CloneFor(owner);
            clone.awoken = clone.started = false;
            return clone;
        }

        internal void Send(string message, params object[] args)
        {
            Engine.Find(GetType(), message)?.Invoke(this, System.Reflection.BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    /// <summary>World values are the parent's plus the local ones; parents do not rotate or scale children.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>Keeps the world position and angles.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Vector3 worldAngles = eulerAngles;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = worldPosition;
            eulerAngles = worldAngles;
        }
    }
}
