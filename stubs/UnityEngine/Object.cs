// Stand-in for the Unity engine: objects, components and behaviours, written from what the scripts
// in src/ call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object: a name, and the Instantiate and Destroy that scripts call.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// An active copy in the current scene named original.name + "(Clone)", each component
        /// copied with its field values.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    copy.components.Add(component.CopyTo(copy));
                }
            }
            return copy;
        }

        /// <summary>
        /// Removes the object at the end of the current frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.Destroy(obj, 0);
        }

        /// <summary>
        /// Removes the object t seconds from now.
        /// </summary>
        public static void Destroy(GameObject obj, float t)
        {
            Engine.Destroy(obj, t);
        }
    }

    /// <summary>
    /// Scene object: a name, a tag, an active flag and its components, the Transform first.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool removed;
        private bool active = true;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool template)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (!template)
            {
                Engine.Add(this);
            }
        }

        /// <summary>
        /// Active only when this object and all its parents are.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// The first active object of the current scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Find(name);
        }
    }

    /// <summary>
    /// Part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// A copy of this component with the same field values, owned by another object.
        /// </summary>
        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    /// <summary>
    /// A component that can be turned on and off.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Base of the scripts; the engine calls their Start, Update and trigger messages by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CopyTo(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    /// <summary>
    /// Position (kept relative to the parent), rotation and scale of an object.
    /// </summary>
    public class Transform : Component
    {
        private Vector3 local;
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 localPosition
        {
            get { return local; }
            set { local = value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// A direct child with this name, active or not.
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(child => child.gameObject.name == name);
        }

        internal IReadOnlyList<Transform> Children
        {
            get { return children; }
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        /// <summary>
        /// Turns about z by eulers.z degrees.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.AngleAxis(eulers.z, new Vector3(0, 0, 1));
        }
    }
}
