// Stands in for Unity's scene objects (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): the members that the game's scripts call, and the few that the player needs in
// place of the editor (marked "host").
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(original.name + "(Clone)");
            copy.transform.position = position;
            Engine.roots.Add(copy);
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        internal Object MemberwiseCopy() => (Object)MemberwiseClone();

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;

        // host: the object joins the scene.
        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene) Engine.roots.Add(this);
        }

        // host: a prefab, kept out of the scene until Instantiate copies it in.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public GameObject gameObject => this;

        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        // host
        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is called when a component is added, unlike Unity, which calls
            // both at once on an active object.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Disabled components are found too.
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                if (child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        // Active objects in the scene only, children included.
        public static GameObject Find(string name) => Engine.ActiveObjects().FirstOrDefault(o => o.name == name);

        /// <summary>
        /// A tag that no object carries gives null in this stub, unlike Unity, which throws for a
        /// tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.ActiveObjects().FirstOrDefault(o => o.tag == tag);

        internal GameObject Copy(string copyName)
        {
            GameObject copy = new GameObject(copyName, false) { tag = tag, activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.angle = transform.angle;
            foreach (Component component in components)
            {
                // Each component is a shallow field copy, so a field pointing at the original's
                // own children or components still points there in the clone. Unity redirects such
                // references to the matching copies.
                Component clone = (Component)component.MemberwiseCopy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                Transform childCopy = child.gameObject.Copy(child.gameObject.name).transform;
                childCopy.parent = copy.transform;
                copy.transform.children.Add(childCopy);
            }
            return copy;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component component in components) component.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

        public static void print(object message) => Debug.Log(message);
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal float angle;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // The parent's position plus the local one.
        public Vector3 position
        {
            // The parent's rotation and scale are ignored here, while Unity turns and scales the
            // local position by them.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        internal float worldAngle => angle + (parent == null ? 0 : parent.worldAngle);

        public Vector3 up => new Vector3(-Sin(worldAngle), Cos(worldAngle), 0);
        public Vector3 right => new Vector3(Cos(worldAngle), Sin(worldAngle), 0);

        static float Sin(float degrees) => (float)System.Math.Sin(degrees * System.Math.PI / 180);
        static float Cos(float degrees) => (float)System.Math.Cos(degrees * System.Math.PI / 180);

        // Only the z rotation turns a 2D object.
        public void Rotate(float xAngle, float yAngle, float zAngle) => angle += zAngle;

        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : right * translation.x + up * translation.y;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);

        // A direct child.
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        // host: the world position is kept.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parent == null) Engine.roots.Remove(gameObject);
            else parent.children.Remove(this);
            parent = newParent;
            if (parent == null) Engine.roots.Add(gameObject);
            else parent.children.Add(this);
            // Only the position is kept. The local angle is left unchanged, so the world angle
            // shifts with the new parent, whereas Unity keeps the world rotation as well.
            position = world;
        }
    }
}
