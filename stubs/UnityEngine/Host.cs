// Stand-in for the Unity engine's player loop and scene loading: the host (a test or the example)
// runs frames through this class, as the engine does for a loaded scene.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine.PlayerLoop
{
    public static class Host
    {
        private static MainThreadContext Context = new MainThreadContext();
        private static readonly HashSet<string> Clicks = new HashSet<string>();

        // What the scripts threw and the engine logged.
        public static readonly List<Exception> Errors = new List<Exception>();

        // Lines that GUILayout wrote in the last frame's OnGUI.
        public static readonly List<string> Gui = new List<string>();

        // Empties the scene, the clock and the saved prefs, as a fresh start of the game.
        public static void Reset()
        {
            Scene.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            Gui.Clear();
            Errors.Clear();
            Clicks.Clear();
            // What the old scene still awaits goes to the old context, which no frame runs.
            Context = new MainThreadContext();
        }

        // A prefab: an asset object that gets no messages and is not part of the scene until copied.
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            g.asset = true;
            Scene.Objects.Remove(g);
            return g;
        }

        // What scene loading does with a serialized field: sets it by name, public or private.
        public static void Set(object target, string field, object value) => Field(target, field).SetValue(target, value);

        // Loads a component into the scene: created, serialized fields set, then awoken.
        public static T Load<T>(GameObject target, params (string field, object value)[] fields) where T : Component =>
            (T)target.AddComponent(typeof(T), c =>
            {
                foreach (var (field, value) in fields)
                {
                    Set(c, field, value);
                }
            });

        public static object Get(object target, string field) => Field(target, field).GetValue(target);

        private static FieldInfo Field(object target, string field)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return f;
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        // Runs an action as an event of the frame would run it (a button, an input), on the main
        // thread's context so that async scripts continue inside frames.
        public static void Call(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(Context);
            try
            {
                action();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        // The host clicks a GUILayout button by its label; it answers true in the next OnGUI.
        public static void Click(string label) => Clicks.Add(label);

        internal static bool TakeClick(string label) => Clicks.Remove(label);

        // The host clicks a UI button; as in the engine, one that is not interactable does nothing.
        public static void Click(UI.Button button)
        {
            if (button.interactable)
            {
                Call(button.onClick.Invoke);
            }
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            Call(() =>
            {
                Scene.FrameCount++;
                Time.deltaTime = deltaTime;
                Time.time += deltaTime;
                Scene.RunStarts();
                Scene.RunMessage("FixedUpdate");
                Scene.RunMessage("Update");
                Scene.RunCoroutines();
                Scene.RunInvokes();
                Scene.RunMessage("LateUpdate");
                Gui.Clear();
                Scene.RunMessage("OnGUI");
                Context.Drain();
                Scene.FlushDestroys();
            });
        }

        // Runs frames for the given game seconds; with realTime each frame also waits its length,
        // so that scripts awaiting Task.Delay go on as they would in the engine.
        public static void Run(float seconds, float deltaTime = 0.02f, bool realTime = false)
        {
            int frames = (int)Math.Round(seconds / deltaTime);
            for (int i = 0; i < frames; i++)
            {
                if (realTime)
                {
                    Thread.Sleep((int)(deltaTime * 1000));
                }
                Frame(deltaTime);
            }
        }

        private sealed class MainThreadContext : SynchronizationContext
        {
            private readonly ConcurrentQueue<(SendOrPostCallback, object)> _queue = new ConcurrentQueue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state) => _queue.Enqueue((d, state));

            public override void Send(SendOrPostCallback d, object state) => d(state);

            public override SynchronizationContext CreateCopy() => this;

            public void Drain()
            {
                int count = _queue.Count;
                for (int i = 0; i < count && _queue.TryDequeue(out var item); i++)
                {
                    try
                    {
                        item.Item1(item.Item2);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }
}
