// Stand-in for Unity (not Unity itself): objects, components, transforms, prefabs and clones.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object reads as false, as in Unity.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        /// <summary>
        /// This stub gives only the name, whereas Unity's ToString also appends the type in
        /// brackets.
        /// </summary>
        public override string ToString() => name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = GameObject.Clone(original, null);
            clone.transform.localPosition = position;
            clone.transform.localRotation = rotation;
            return clone;
        }
        /// <summary>
        /// worldPositionStays is ignored in this stub: the clone keeps the original's local pose
        /// under the new parent, whereas Unity with true keeps its world pose.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays) => GameObject.Clone(original, parent);

        /// <summary>
        /// Only a GameObject can be passed here, because a component fails the cast, whereas
        /// Unity's Destroy removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add(((GameObject)obj, Time.time + t));

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        // Runs to the first yield now, then on in the frames' coroutine step.
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, asset;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            // As Unity's serializer does, empty arrays, strings and events in place of null.
            foreach (FieldInfo f in Serialized(type))
            {
                Type t = f.FieldType;
                if (f.GetValue(c) != null) continue;
                if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t == typeof(string)) f.SetValue(c, "");
                else if (t == typeof(Events.UnityEvent)) f.SetValue(c, new Events.UnityEvent());
            }
            components.Add(c);
            if (c is MonoBehaviour b && !asset) Engine.behaviours.Add(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() =>
            GetComponent<T>() is T c ? c : transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(x => x != null);
        public T GetComponentInParent<T>() =>
            GetComponent<T>() is T c ? c : transform.parent ? transform.parent.gameObject.GetComponentInParent<T>() : default;

        /// <summary>
        /// Only an exact name matches in this stub, whereas Unity also accepts a path with slashes
        /// to reach a child.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g && g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g && g.tag == tag && g.activeInHierarchy).ToArray();

        /// <summary>Makes this object and its children an asset (a prefab): out of the scene, sent no messages, found by no Find.</summary>
        public GameObject AsPrefab()
        {
            asset = true;
            Engine.objects.Remove(this);
            Engine.behaviours.RemoveAll(b => b.gameObject == this);
            foreach (Transform child in transform) child.gameObject.AsPrefab();
            return this;
        }

        // The fields Unity would serialize: public or [SerializeField] ones, and the engine's own.
        internal static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (Type t = type; t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly))
                        yield return f;
        }

        // Copies an object with its children and its components' field values; references within the
        // copied hierarchy point to the copy.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, parent, original.name + "(Clone)", map);
            foreach (var (from, to) in map)
                if (from is Component && from is not Transform)
                    foreach (FieldInfo f in Serialized(from.GetType()))
                    {
                        object v = f.GetValue(from);
                        if (v is Array a)
                        {
                            a = (Array)a.Clone();
                            for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
                            v = a;
                        }
                        f.SetValue(to, Remap(v, map));
                    }
            return copy;
        }

        static object Remap(object v, Dictionary<Object, Object> map) => v is Object o && map.TryGetValue(o, out Object m) ? m : v;

        static GameObject Copy(GameObject from, Transform parent, string name, Dictionary<Object, Object> map)
        {
            var to = new GameObject(name) { tag = from.tag, active = from.active };
            map[from] = to;
            map[from.transform] = to.transform;
            to.transform.parent = parent;
            to.transform.localPosition = from.transform.localPosition;
            to.transform.localRotation = from.transform.localRotation;
            to.transform.localScale = from.transform.localScale;
            foreach (Component c in from.components.Where(c => c is not Transform))
                map[c] = to.AddComponent(c.GetType());
            foreach (Transform child in from.transform)
                Copy(child.gameObject, to.transform, child.gameObject.name, map);
            return to;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            // Local values are kept when the parent changes, so the world position moves, whereas
            // Unity's parent setter keeps the world position.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent ? parent.TransformPoint(localPosition) : localPosition;
            set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
        }
        public Quaternion rotation => parent ? parent.rotation * localRotation : localRotation;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        /// <summary>
        /// Scale is not applied in this stub, unlike Unity's TransformPoint and
        /// InverseTransformPoint, so a scaled parent does not spread its children's positions.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);

        // Degrees about the object's own axes.
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
