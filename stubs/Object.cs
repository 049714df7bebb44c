// Stand-in for Unity's objects: GameObject, its components and the messages they receive.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            return !(a || b) || ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.Loaded().SelectMany(o => o.components).OfType<T>().ToArray();
        }

        /// <summary>
        /// Takes effect at once, where Unity destroys at the end of the frame. Children of a
        /// destroyed GameObject are not marked, but they leave scene searches, since InScene
        /// follows the parent chain.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            else
            {
                ((GameObject)o).components.ForEach(k => k.destroyed = true);
            }
        }

        /// <summary>
        /// Components are cloned field by field, and only references to copied objects are
        /// redirected. Lists and other non-Object fields therefore stay shared with the original,
        /// unlike Unity's copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            foreach (var o in map.Values)
            {
                for (var t = o.GetType(); t != null; t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(o) is Object v && map.ContainsKey(v))
                        {
                            f.SetValue(o, map[v]);
                        }
                    }
                }
            }
            copy.prefab = false;
            copy.transform.position = position;
            foreach (var b in map.Values.OfType<MonoBehaviour>())
            {
                b.Call("Awake");
            }
            return copy;
        }

        private static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)original.MemberwiseClone();
            map[original] = copy;
            GameObject.all.Add(copy);
            copy.components = original.components.Select(c => (Component)(map[c] = (Component)c.MemberwiseClone())).ToList();
            foreach (var child in GameObject.all.Where(o => o.transform.parent == original.transform).ToList())
            {
                Copy(child, map);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new();
        internal List<Component> components = new();
        internal bool prefab;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        internal bool InScene()
        {
            return !destroyed && (transform.parent is null ? !prefab : transform.parent.gameObject.InScene());
        }

        internal static List<GameObject> Loaded()
        {
            return all.Where(o => o.InScene()).ToList();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && InScene())
            {
                b.Call("Awake");
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Loaded().Where(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            // Only the direct parent's scale applies to the local offset, with no rotation and z
            // dropped, where Unity combines every ancestor's scale and rotation.
            get { return parent is null ? localPosition : parent.position + Scaled(localPosition, false); }
            set { localPosition = parent is null ? value : Scaled(value - parent.position, true); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var p = position;
                parentTransform = value;
                position = p;
            }
        }

        /// <summary>
        /// Always world up, where Unity rotates it with the object.
        /// </summary>
        public Vector3 up
        {
            get { return Vector3.up; }
        }

        private Vector3 Scaled(Vector3 v, bool inverse)
        {
            var s = parent.localScale;
            return inverse ? new Vector3(v.x / s.x, v.y / s.y) : new Vector3(v.x * s.x, v.y * s.y);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        internal void Call(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }

        internal void Send(string message, params object[] args)
        {
            if (started && !destroyed)
            {
                Call(message, args);
            }
        }
    }
}
