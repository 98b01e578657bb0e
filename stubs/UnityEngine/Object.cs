// Stand-in for the Unity engine: Object, Component, Behaviour, GameObject and their scene rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.PlayerLoop;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name
        {
            get => _name;
            set => _name = value;
        }

        // A destroyed object reads as null, as in the engine.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        /// <summary>
        /// This gives only the name, while the engine also adds the type in brackets, as in "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Scene.Clone(original, null, null, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            Scene.Clone(original, parent, null, null, false);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Scene.Clone(original, null, position, rotation, true);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            Scene.Clone(original, parent, position, rotation, true);

        // Happens at the end of the frame.
        public static void Destroy(Object obj) => Scene.Destroy(obj);

        public static T FindObjectOfType<T>() => Scene.Components<T>(false).FirstOrDefault();

        public static T[] FindObjectsOfType<T>() => Scene.Components<T>(false).ToArray();
    }

    // Thrown, as in the engine, when a script uses a component that has been destroyed.
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string type) : base("The object of type '" + type + "' has been destroyed.")
        {
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// The new() constraint belongs to this stub alone, since the engine needs no public
        /// parameterless constructor for T.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            var so = new T { name = typeof(T).Name };
            Scene.InitSerialized(so);
            return so;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => destroyed ? throw new MissingReferenceException(GetType().Name) : go;
        public Transform transform => gameObject.transform;

        /// <summary>
        /// This property, tag and the GetComponent calls read go directly and skip the destroyed
        /// check in gameObject. So on a destroyed component they still answer, where the engine
        /// throws MissingReferenceException.
        /// </summary>
        public override string name
        {
            get => go.name;
            set => go.name = value;
        }

        public string tag
        {
            get => go.tag;
            set => go.tag = value;
        }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

        public bool TryGetComponent<T>(out T component)
        {
            component = go.GetComponent<T>();
            return component != null;
        }

        public bool CompareTag(string value) => go.CompareTag(value);

        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (awoken && !destroyed && go.activeInHierarchy)
                {
                    Scene.Call(this, value ? "OnEnable" : "OnDisable");
                    if (value && !started)
                    {
                        Scene.QueueStart(this);
                    }
                }
            }
        }

        public bool isActiveAndEnabled => _enabled && go.activeInHierarchy;

        internal void SetEnabledSilently(bool value) => _enabled = value;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        private bool _activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.go = this;
            components.Add(t);
            transform = t;
            Scene.Register(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag here, while the engine throws for a tag not defined in
        /// its tag settings.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy =>
            _activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool IsAsset => transform.root.gameObject.asset;

        public bool CompareTag(string value) => tag == value;

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            bool before = activeInHierarchy;
            _activeSelf = value;
            bool after = activeInHierarchy;
            if (before != after && !IsAsset)
            {
                Scene.Activate(this, after);
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type) => AddComponent(type, null);

        // The host's loading sets the serialized fields between creation and Awake.
        internal Component AddComponent(Type type, Action<Component> load)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            Scene.InitSerialized(c);
            components.Add(c);
            load?.Invoke(c);
            if (c is Behaviour b && activeInHierarchy && !IsAsset)
            {
                Scene.Awaken(b);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    return t;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(this, found, true);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject g, List<T> found, bool self)
        {
            if (!self && !g.activeSelf)
            {
                return;
            }
            foreach (var c in g.components)
            {
                if (c is T t && !c.destroyed)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in g.transform)
            {
                Collect(child.gameObject, found, false);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default;
        }

        // The host delivers what physics and animation events deliver in the engine through this.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList())
            {
                if (c is Behaviour b && !c.destroyed)
                {
                    Scene.Call(b, methodName, value);
                }
            }
        }

        /// <summary>
        /// The name is matched whole, so a '/' is not read as a path down the hierarchy as it is in
        /// the engine.
        /// </summary>
        public static GameObject Find(string name) =>
            Scene.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Transform : Component, IEnumerable
    {
        private Transform _parent;
        private readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value);
        }

        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => _children.Count;
        public Transform GetChild(int index) => _children[index];
        /// <summary>
        /// A root transform reports 0 here, while the engine gives its place among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() => _parent == null ? 0 : _parent._children.IndexOf(this);
        public IEnumerator GetEnumerator() => _children.ToList().GetEnumerator();

        internal Vector3 lossyScale =>
            _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 TransformPoint(Vector3 p) =>
            position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        private static float Div(float a, float b) => Math.Abs(b) < 1e-9f ? 0 : a / b;

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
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

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 1e-6f)
            {
                rotation = Quaternion.LookRotation(d);
            }
        }

        // Keeps the world position, rotation and scale, as the engine does.
        public void SetParent(Transform newParent) => SetParent(newParent, true);

        /// <summary>
        /// Nothing here stops a transform from being put under itself or one of its own children,
        /// which the engine refuses with an error.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool wasActive = go.activeInHierarchy;
            _parent?._children.Remove(this);
            _parent = newParent;
            newParent?._children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool isActive = go.activeInHierarchy;
            if (wasActive != isActive && !go.IsAsset)
            {
                Scene.Activate(go, isActive);
            }
        }

        internal void Detach()
        {
            _parent?._children.Remove(this);
            _parent = null;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Scene.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Scene.Method(GetType(), methodName, 0).Invoke(this, null);
            return Scene.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) => Scene.StopCoroutines(this, methodName);

        public void StopCoroutine(Coroutine routine) => routine.done = true;

        public void StopAllCoroutines() => Scene.StopCoroutines(this, null);

        public void Invoke(string methodName, float time) => Scene.Invoke(this, methodName, time);
    }

    public class YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitWhile(Func<bool> predicate)
        {
            _predicate = predicate;
        }

        public override bool keepWaiting => _predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal string methodName;
        internal object waitingFor;
        internal float waitUntil;
        internal int waitFrame;
        internal bool done;
    }
}
