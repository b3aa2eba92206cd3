// Stand-in for the Unity engine: the part that the host drives in place of the engine's player loop
// and scene files. It steps frames, holds keys, keeps the scene builders and prefab templates, and
// says which scene is loaded.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the frames of the current scene: Start, Rigidbody2D movement, trigger messages, Update,
    /// due Destroys, then a requested scene load.
    /// </summary>
    public static class Engine
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private static readonly string[] messageNames = { "Start", "Update", "OnTriggerEnter2D", "OnTriggerStay2D", "OnTriggerExit2D" };
        private static List<KeyValuePair<Collider2D, Collider2D>> touching = new List<KeyValuePair<Collider2D, Collider2D>>();
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        private static string nextScene;
        private static double time;

        /// <summary>
        /// The name of the loaded scene.
        /// </summary>
        public static string Scene { get; private set; }

        /// <summary>
        /// The current scene's objects in the order they were made.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Registers the builder that makes a scene's objects.
        /// </summary>
        public static void AddScene(string name, Action builder)
        {
            builders[name] = builder;
        }

        /// <summary>
        /// A prefab template: it stays out of the running scene, gets no messages and is not found by
        /// Find.
        /// </summary>
        public static GameObject Template(string name)
        {
            return new GameObject(name, true);
        }

        /// <summary>
        /// Replaces the current scene at once.
        /// </summary>
        public static void Load(string name)
        {
            Check(name);
            Unload();
            Scene = name;
            builders[name]();
        }

        /// <summary>
        /// Forgets every scene, object, key and saved value, as at the start of a run.
        /// </summary>
        public static void Reset()
        {
            Unload();
            builders.Clear();
            held.Clear();
            heldBefore.Clear();
            PlayerPrefs.floats.Clear();
            Scene = null;
            time = 0;
        }

        /// <summary>
        /// Holds these keys, and no others, from the next frame on; they count as pressed on that
        /// frame.
        /// </summary>
        public static void Hold(params KeyCode[] keys)
        {
            held = new HashSet<KeyCode>(keys);
            heldBefore = new HashSet<KeyCode>();
        }

        /// <summary>
        /// Runs frames with the held keys.
        /// </summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame();
                heldBefore = held;
            }
        }

        private static void Frame()
        {
            List<GameObject> frame = new List<GameObject>(objects);

            foreach (MonoBehaviour behaviour in Behaviours(frame))
            {
                if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            }

            foreach (GameObject obj in frame)
            {
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (body != null && obj.activeInHierarchy)
                {
                    obj.transform.position = obj.transform.position + body.velocity * Time.deltaTime;
                }
            }

            Triggers(frame);

            foreach (MonoBehaviour behaviour in Behaviours(frame))
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update", null);
                }
            }

            foreach (KeyValuePair<GameObject, double> due in destroys.ToArray())
            {
                if (due.Value <= time + 1e-6)
                {
                    Remove(due.Key);
                }
            }
            destroys.RemoveAll(due => due.Key.removed);
            time += Time.deltaTime;

            if (nextScene != null)
            {
                Load(nextScene);
            }
        }

        internal static void Add(GameObject obj)
        {
            objects.Add(obj);
        }

        internal static GameObject Find(string name)
        {
            return objects.Find(obj => obj.name == name && obj.activeInHierarchy);
        }

        internal static void Destroy(GameObject obj, float delay)
        {
            destroys.Add(new KeyValuePair<GameObject, double>(obj, time + delay));
        }

        internal static void RequestLoad(string name)
        {
            Check(name);
            nextScene = name;
        }

        internal static bool IsHeld(KeyCode key)
        {
            return held.Contains(key);
        }

        internal static bool IsPressed(KeyCode key)
        {
            return held.Contains(key) && !heldBefore.Contains(key);
        }

        /// <summary>
        /// Takes every object of the current scene away at once.
        /// </summary>
        private static void Unload()
        {
            foreach (GameObject obj in objects)
            {
                obj.removed = true;
            }
            objects.Clear();
            destroys.Clear();
            touching.Clear();
            nextScene = null;
        }

        private static void Check(string name)
        {
            if (!builders.ContainsKey(name))
            {
                throw new ArgumentException("no scene is registered under the name " + name);
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> frame)
        {
            foreach (GameObject obj in frame)
            {
                foreach (Component component in obj.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        yield return behaviour;
                    }
                }
            }
        }

        /// <summary>
        /// Sends Enter to pairs that begin to overlap, Stay to those that go on, and Exit, to each
        /// side still there, for those that stop, or whose collider or object is gone.
        /// </summary>
        private static void Triggers(List<GameObject> frame)
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject obj in frame)
            {
                Collider2D collider = obj.GetComponent<Collider2D>();
                if (collider != null && collider.enabled && obj.activeInHierarchy)
                {
                    colliders.Add(collider);
                }
            }

            List<KeyValuePair<Collider2D, Collider2D>> now = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (Overlap(colliders[i], colliders[j]))
                    {
                        now.Add(new KeyValuePair<Collider2D, Collider2D>(colliders[i], colliders[j]));
                    }
                }
            }

            HashSet<KeyValuePair<Collider2D, Collider2D>> before = new HashSet<KeyValuePair<Collider2D, Collider2D>>(touching);
            HashSet<KeyValuePair<Collider2D, Collider2D>> after = new HashSet<KeyValuePair<Collider2D, Collider2D>>(now);
            foreach (KeyValuePair<Collider2D, Collider2D> pair in touching)
            {
                if (!after.Contains(pair))
                {
                    Send(pair.Key, pair.Value, "OnTriggerExit2D");
                }
            }
            touching = now;
            foreach (KeyValuePair<Collider2D, Collider2D> pair in now)
            {
                Send(pair.Key, pair.Value, before.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position;
            Vector3 pb = b.transform.position;
            Vector2 sa = Size(a);
            Vector2 sb = Size(b);
            return Math.Abs(pa.x - pb.x) * 2 < sa.x + sb.x && Math.Abs(pa.y - pb.y) * 2 < sa.y + sb.y;
        }

        private static Vector2 Size(Collider2D collider)
        {
            Vector2 size = ((BoxCollider2D)collider).size;
            Vector3 scale = collider.transform.localScale;
            return new Vector2(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y));
        }

        private static void Send(Collider2D a, Collider2D b, string message)
        {
            Tell(a.gameObject, message, b);
            Tell(b.gameObject, message, a);
        }

        private static void Tell(GameObject obj, string message, Collider2D other)
        {
            if (obj.removed || !obj.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in obj.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Call(behaviour, message, other);
                }
            }
        }

        /// <summary>
        /// Calls a message by name, private or public, when the script has it; each type's messages are
        /// looked up once.
        /// </summary>
        private static void Call(MonoBehaviour behaviour, string message, Collider2D other)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue(type, out Dictionary<string, MethodInfo> methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                foreach (string name in messageNames)
                {
                    methods[name] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                }
                messages[type] = methods;
            }
            MethodInfo method = methods[message];
            if (method != null)
            {
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, other == null ? null : new object[] { other }, null);
            }
        }

        /// <summary>
        /// Takes an object and its children out of the scene.
        /// </summary>
        private static void Remove(GameObject obj)
        {
            if (obj.removed)
            {
                return;
            }
            obj.removed = true;
            objects.Remove(obj);
            foreach (Transform child in new List<Transform>(obj.transform.Children))
            {
                Remove(child.gameObject);
            }
            obj.transform.parent = null;
        }
    }
}
