// Stand-in for the Unity engine: the scene's objects, the messages sent to scripts, coroutines,
// invokes and the deep copy that Instantiate makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Behaviour> PendingStart = new List<Behaviour>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<(MonoBehaviour owner, string method, float time)> Invokes =
            new List<(MonoBehaviour, string, float)>();
        private static readonly List<Object> DestroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> MethodCache =
            new Dictionary<(Type, string, int), MethodInfo>();
        internal static int FrameCount;

        internal static void Register(GameObject g) => Objects.Add(g);

        internal static void Clear()
        {
            foreach (var g in Objects.ToList())
            {
                if (!g.destroyed && g.transform.parent == null)
                {
                    DestroyNow(g);
                }
            }
            Objects.Clear();
            PendingStart.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            DestroyQueue.Clear();
            FrameCount = 0;
        }

        internal static IEnumerable<T> Components<T>(bool includeInactive)
        {
            foreach (var g in Objects.ToList())
            {
                if (g.destroyed || g.IsAsset || (!includeInactive && !g.activeInHierarchy))
                {
                    continue;
                }
                foreach (var c in g.components.ToList())
                {
                    if (c is T t && !c.destroyed)
                    {
                        yield return t;
                    }
                }
            }
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (!MethodCache.TryGetValue(key, out var method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                MethodCache[key] = method;
            }
            return method;
        }

        // Calls a message by name, public or private, as the engine does; an exception is logged and
        // the frame goes on.
        internal static object Call(Behaviour target, string name, object value = null)
        {
            var method = Method(target.GetType(), name, 1);
            object[] args = { value };
            if (method == null)
            {
                method = Method(target.GetType(), name, 0);
                args = null;
            }
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Awaken(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                Call(b, "OnEnable");
                if (!b.started)
                {
                    QueueStart(b);
                }
            }
        }

        internal static void QueueStart(Behaviour b) => PendingStart.Add(b);

        internal static void Activate(GameObject g, bool active)
        {
            foreach (var c in g.components.ToList())
            {
                if (!(c is Behaviour b) || c.destroyed)
                {
                    continue;
                }
                if (active)
                {
                    Awaken(b);
                }
                else if (b.awoken && b.enabled)
                {
                    Call(b, "OnDisable");
                    StopAll(b);
                }
            }
            foreach (Transform child in g.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject, active);
                }
            }
        }

        private static void StopAll(Behaviour b)
        {
            foreach (var c in Coroutines.Where(c => c.owner == b))
            {
                c.done = true;
            }
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed && !DestroyQueue.Contains(obj))
            {
                DestroyQueue.Add(obj);
            }
        }

        internal static void FlushDestroys()
        {
            var queue = DestroyQueue.ToList();
            DestroyQueue.Clear();
            foreach (var obj in queue)
            {
                switch (obj)
                {
                    case GameObject g:
                        DestroyNow(g);
                        break;
                    case Transform t:
                        // Unity reports an attempt to destroy a Transform as an error. This stub
                        // logs it as a plain message, and the transform stays.
                        Debug.Log("Destroying the transform component is not permitted: " + t.name);
                        break;
                    case Component c:
                        DestroyComponent(c);
                        c.go.components.Remove(c);
                        break;
                    default:
                        obj.destroyed = true;
                        break;
                }
            }
        }

        private static void DestroyNow(GameObject g)
        {
            if (g.destroyed)
            {
                return;
            }
            bool active = g.activeInHierarchy && !g.IsAsset;
            foreach (Transform child in g.transform)
            {
                DestroyNow(child.gameObject);
            }
            foreach (var c in g.components.ToList())
            {
                if (active && c is Behaviour b && b.awoken && b.enabled)
                {
                    Call(b, "OnDisable");
                }
                DestroyComponent(c);
            }
            g.transform.Detach();
            g.destroyed = true;
            Objects.Remove(g);
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                StopAll(b);
                if (b.awoken)
                {
                    Call(b, "OnDestroy");
                }
            }
            c.destroyed = true;
        }

        internal static void RunMessage(string name)
        {
            foreach (var b in Components<Behaviour>(false).ToList())
            {
                if (b.awoken && b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, name);
                }
            }
        }

        internal static void RunStarts()
        {
            var pending = PendingStart.ToList();
            PendingStart.Clear();
            foreach (var b in pending)
            {
                if (b.started || b.destroyed)
                {
                    continue;
                }
                if (!b.enabled || !b.gameObject.activeInHierarchy)
                {
                    continue;
                }
                b.started = true;
                Call(b, "Start");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, methodName = methodName };
            c.stack.Push(routine);
            Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (var c in Coroutines.Where(c => c.owner == owner && (methodName == null || c.methodName == methodName)))
            {
                c.done = true;
            }
        }

        private static bool Ready(Coroutine c)
        {
            switch (c.waitingFor)
            {
                case null:
                    return true;
                case WaitForSeconds _:
                    return Time.time >= c.waitUntil - 1e-4f;
                case CustomYieldInstruction y:
                    return !y.keepWaiting;
                case Coroutine other when other != c:
                    return other.done;
                default:
                    return FrameCount > c.waitFrame;
            }
        }

        private static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.owner.destroyed || !Ready(c))
                {
                    return;
                }
                c.waitingFor = null;
                var top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.done = true;
                    return;
                }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        c.done = true;
                    }
                    continue;
                }
                switch (top.Current)
                {
                    case WaitForSeconds w:
                        c.waitingFor = w;
                        c.waitUntil = Time.time + w.seconds;
                        return;
                    case CustomYieldInstruction y:
                        c.waitingFor = y;
                        return;
                    case Coroutine other:
                        c.waitingFor = other;
                        return;
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        continue;
                    default:
                        c.waitingFor = c;
                        c.waitFrame = FrameCount;
                        return;
                }
            }
        }

        internal static void RunCoroutines()
        {
            foreach (var c in Coroutines.ToList())
            {
                Advance(c);
            }
            Coroutines.RemoveAll(c => c.done || c.owner.destroyed);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) =>
            Invokes.Add((owner, method, Time.time + delay));

        internal static void RunInvokes()
        {
            var due = Invokes.Where(i => Time.time >= i.time - 1e-4f).ToList();
            Invokes.RemoveAll(i => due.Contains(i));
            foreach (var i in due)
            {
                if (!i.owner.destroyed)
                {
                    Call(i.owner, i.method);
                }
            }
        }

        // Instantiate: copies the whole tree with every component and its fields; references into
        // the copied tree point at the copies.
        internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation, bool worldSpace)
            where T : Object
        {
            GameObject source = original is Component comp ? comp.gameObject : original as GameObject;
            if (source == null)
            {
                return (T)CloneObject(original, new Dictionary<object, object>());
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                if (worldSpace)
                {
                    copy.transform.SetParent(parent, false);
                    copy.transform.position = position.Value;
                    copy.transform.rotation = rotation.Value;
                }
                else
                {
                    copy.transform.SetParent(parent, false);
                }
            }
            else if (worldSpace)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, from.GetType(), map);
                }
            }
            if (copy.activeInHierarchy && !copy.IsAsset)
            {
                Activate(copy, true);
            }
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf)
            {
                copy.SetActive(false);
            }
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = copy;
                if (c is Behaviour b)
                {
                    ((Behaviour)nc).SetEnabledSilently(b.enabled);
                }
                copy.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform)
            {
                var cc = CopyTree(child.gameObject, map);
                cc.transform.SetParent(copy.transform, false);
                cc.transform.localPosition = child.localPosition;
                cc.transform.localRotation = child.localRotation;
                cc.transform.localScale = child.localScale;
            }
            return copy;
        }

        // The engine never leaves a serialized list, array, string or serializable class null.
        internal static void InitSerialized(object target, int depth = 0)
        {
            // Unity stops nesting serialized classes at a depth limit of 10. This stub stops
            // sooner: the fields of an object eight levels down are left null.
            if (depth > 7)
            {
                return;
            }
            for (Type t = target.GetType(); t != null && Array.IndexOf(EngineTypes, t) < 0 && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized;
                    if (!serialized || f.GetValue(target) != null)
                    {
                        continue;
                    }
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string))
                    {
                        value = "";
                    }
                    else if (ft.IsArray)
                    {
                        value = Array.CreateInstance(ft.GetElementType(), 0);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        value = Activator.CreateInstance(ft);
                    }
                    else if (ft.IsClass && !ft.IsAbstract && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) &&
                             !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        value = Activator.CreateInstance(ft);
                        InitSerialized(value, depth + 1);
                    }
                    if (value != null)
                    {
                        f.SetValue(target, value);
                    }
                }
            }
        }

        private static readonly Type[] EngineTypes = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

        /// <summary>
        /// Unity's Instantiate copies only serialized data and leaves other fields at their
        /// defaults. This stub instead copies every instance field, including private
        /// non-serialized ones, dictionaries and delegates, so a clone here also inherits runtime
        /// state.
        /// </summary>
        private static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && Array.IndexOf(EngineTypes, t) < 0 && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                case Delegate _:
                    return value;
                case Array a:
                {
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                    {
                        na.SetValue(CopyValue(a.GetValue(i), map), i);
                    }
                    return na;
                }
                case IList list when value.GetType().IsGenericType:
                {
                    var nl = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                    {
                        nl.Add(CopyValue(item, map));
                    }
                    return nl;
                }
                case IDictionary dict:
                {
                    var nd = (IDictionary)Activator.CreateInstance(value.GetType());
                    foreach (DictionaryEntry e in dict)
                    {
                        nd[e.Key] = CopyValue(e.Value, map);
                    }
                    return nd;
                }
            }
            var type = value.GetType();
            if (type.IsClass && type.IsSerializable)
            {
                var copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, type, map);
                return copy;
            }
            // A struct is returned as the same boxed value, so any list or array inside it stays
            // shared between original and clone. Unity's copy gives the clone its own.
            return value;
        }

        private static object CloneObject(Object original, Dictionary<object, object> map)
        {
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, original.GetType(), map);
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}
