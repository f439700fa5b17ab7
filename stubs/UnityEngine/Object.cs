// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour and Transform:
// the engine's object model. Messages and the frame are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every GameObject registers with Engine and keeps its Transform first in its component list,
    /// and destroyed objects compare equal to null. Activation, enabling and added components call
    /// into Engine only when the object is live (not destroyed and not under a prefab root) and
    /// active in the hierarchy. Activating and waking also wait until Engine is not building.
    /// </summary>
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        internal static bool IsNull(Object o) => o is null || o.destroyed;

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
        /// <summary>
        /// For a child, this marks its whole root as kept, whereas Unity applies DontDestroyOnLoad
        /// only to root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject.kept = true;
        public static T Instantiate<T>(T original) where T : Object => Engine.Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Instantiate(original, parent);
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => !(c is Behaviour b) || b.enabled).ToArray();
        /// <summary>
        /// Gives the name alone, unlike Unity, which appends the type in brackets.
        /// </summary>
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool prefab;
        [NonSerialized] internal bool kept;
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;

        public GameObject(string name) : this(name, typeof(Transform))
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Type transformType = components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform);
            Engine.Register(this);
            AddComponent(transformType);
            foreach (Type type in components.Where(t => t != typeof(Transform) && t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool bare)
        {
            this.name = name;
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool Live => !destroyed && !transform.root.gameObject.prefab;

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            if (!value && wasActive && Live)
            {
                Engine.Deactivate(this);
            }
            active = value;
            if (value && activeInHierarchy && Live && !Engine.building)
            {
                Engine.Activate(this);
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>() => transform.Hierarchy().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.owner = this;
            components.Add(component);
            if (Live && activeInHierarchy && !Engine.building && component is Behaviour behaviour)
            {
                Engine.Wake(behaviour);
            }
            return component;
        }

        /// <summary>
        /// Matches the name only, while Unity treats a name containing '/' as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// An undefined tag gives an empty result from either finder here, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;

        public override string name
        {
            get => owner.name;
            set => owner.name = value;
        }

        public string tag
        {
            get => owner.tag;
            set => owner.tag = value;
        }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public bool TryGetComponent<T>(out T component) => owner.TryGetComponent(out component);
    }

    public class Behaviour : Component
    {
        internal bool enabledSelf = true;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public bool enabled
        {
            get => enabledSelf;
            set
            {
                if (enabledSelf == value)
                {
                    return;
                }
                enabledSelf = value;
                if (owner.Live && owner.activeInHierarchy && awoken)
                {
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waitFor;
        internal int frame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this };
            coroutine.stack.Push(routine);
            coroutines.Add(coroutine);
            // Nothing checks for an inactive object, unlike Unity, which refuses to start a
            // coroutine there and logs an error.
            Engine.Step(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in coroutines)
            {
                coroutine.done = true;
            }
            coroutines.Clear();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// A root object reports 0 here, while Unity gives its index among the scene's roots.
        /// </summary>
        public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localRotation * Vector3.Scale(localScale, point) + localPosition;
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(localRotation) * ((parentTransform == null ? point : parentTransform.InverseTransformPoint(point)) - localPosition);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            // Only world position and rotation are kept, while Unity also adjusts localScale to
            // keep the world scale.
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found?.children.FirstOrDefault(c => c.name == part);
            }
            return found;
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return gameObject;
            foreach (Transform child in children.ToList())
            {
                foreach (GameObject g in child.Hierarchy())
                {
                    yield return g;
                }
            }
        }
    }
}
