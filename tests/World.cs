using System;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test starts from an empty scene and builds what a scene would hold.
    public abstract class World : IDisposable
    {
        protected World()
        {
            Host.Reset();
        }

        public void Dispose()
        {
            var errors = Host.Errors.ToArray();
            Host.Reset();
            Assert.True(errors.Length == 0, string.Join<Exception>("\n", errors));
        }

        protected static GameObject Go(string name, Transform parent = null, bool active = true)
        {
            var g = new GameObject(name);
            if (!active)
            {
                g.SetActive(false);
            }
            if (parent != null)
            {
                g.transform.SetParent(parent, false);
            }
            return g;
        }

        // Adds a component and sets its serialized fields before its Awake, as loading the scene does.
        protected static T Add<T>(GameObject g, params (string field, object value)[] fields) where T : Component =>
            Host.Load<T>(g, fields);

        protected static T Make<T>(params (string field, object value)[] fields) where T : Component =>
            Add<T>(Go(typeof(T).Name), fields);

        protected static T Get<T>(object target, string field) => (T)Host.Get(target, field);

        // The money part of the scene: the balance, its sounds, the money text and the pop-up.
        protected static SaveSystem MoneyScene(int money)
        {
            var save = Make<SaveSystem>();
            save.saveProgress.money = money;
            Make<AudioManager>();
            var text = Add<TMPro.TextMeshProUGUI>(Go("Money text"));
            text.gameObject.AddComponent<_Core.Scripts.UI.MoneyConverter>();
            Make<UiManager>(("_textMoney", text));
            Make<PopUp>(("_panelMoney", Go("Low money", active: false)));
            return save;
        }

        // What the engine's physics or animation would deliver, inside a frame's context.
        protected static void Send(Component target, string message, object value = null) =>
            Host.Call(() => target.gameObject.SendMessage(message, value));

        // Runs real-time frames until the condition holds, as awaited delays need (two seconds at most).
        protected static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Host.Run(0.02f, realTime: true);
            }
        }

        protected static Collider Player(string tag = "Player")
        {
            var player = Go("Player");
            player.tag = tag;
            return player.AddComponent<BoxCollider>();
        }

        protected static Guest MakeGuest(string name = "Guest", Transform parent = null)
        {
            var g = Go(name, parent);
            g.AddComponent<UnityEngine.AI.NavMeshAgent>();
            g.AddComponent<Animator>();
            g.AddComponent<BoxCollider>();
            return g.AddComponent<Guest>();
        }

        // The start's guest prefab, with the game manager, the storage and the camera's spline.
        protected static GameObject GuestPrefab() => Example.Program.GuestPrefab();

        protected static string MoneyText => Get<TMPro.TMP_Text>(UiManager.Instance, "_textMoney").text;
    }
}
