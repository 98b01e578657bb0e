// The start: it does the engine's part and no more. It builds one scene from the game's own
// components, runs the player loop for the seconds and joystick direction given on the command line
// (defaults 10 0 0), and prints the game's log, then the player, the guests and the money text.
using System;
using System.Globalization;
using _Core.Scripts.UI;
using _Core.Scripts.UI.Screens;
using Dreamteck.Splines;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PlayerLoop;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Parses argument index as a float in the invariant culture, so "0.5" reads the same
            // on every locale; a missing argument gives the fallback, and text that is not a
            // number makes float.Parse throw. With args 5 1 0 the run lasts 5 s with the stick at
            // (1, 0).
            float Arg(int index, float fallback) =>
                args.Length > index ? float.Parse(args[index], CultureInfo.InvariantCulture) : fallback;
            Host.Reset();
            // The scene is built and switched on before Run, so every Awake has already run when
            // the first frame starts.
            var player = BuildScene(new Vector2(Arg(1, 0), Arg(2, 0)));
            Console.WriteLine($"Running {Arg(0, 10)} s with the joystick at ({Arg(1, 0)}, {Arg(2, 0)})");
            Host.Run(Arg(0, 10));

            Console.WriteLine("Player at " + player.transform.position);
            // Camera.main only finds the camera because GuestPrefab tagged it MainCamera and
            // activated it.
            var spline = Camera.main.GetComponent<SystemGameGolf>().splineComputer;
            foreach (var guest in Guest.guests)
            {
                // Project gives the nearest point on the spline from (0, 0, 0) to (100, 0, 0), so
                // a guest at x = 25 reads about 25.0 percent along it.
                Console.WriteLine($"{guest.name} at {guest.transform.position}, " +
                                  $"{spline.Project(guest.transform.position).percent:P1} along the spline");
            }
            // The field is named by a string, so it must match the field's name in UiManager.
            Console.WriteLine("Money: " + ((TMP_Text)Host.Get(UiManager.Instance, "_textMoney")).text);
            return 0;
        }

        /// <summary>
        /// Each object is made inactive before anything is loaded onto it, so those components get
        /// no Awake or OnEnable until it is switched on. SetParent with false keeps the child at
        /// its parent's local origin.
        /// </summary>
        private static GameObject Go(string name, Transform parent = null)
        {
            var g = new GameObject(name);
            g.SetActive(false);
            g.transform.SetParent(parent, false);
            return g;
        }

        // The scene: camera with the golf system and its spline, game manager, money, UI, the player
        // with its joystick, and a guest spawner.
        public static ControllerPerson BuildScene(Vector2 joystick)
        {
            // The prefab is built first because GuestPrefab also creates the main camera and
            // spline that the spawner below looks up through Camera.main.
            var prefab = GuestPrefab();

            var save = Go("Save system");
            // Starting money is 100, the same value the money text is given below.
            Host.Load<SaveSystem>(save).saveProgress.money = 100;
            Host.Load<AudioManager>(save);
            var moneyText = Go("Money text");
            var text = Host.Load<TextMeshProUGUI>(moneyText, ("text", "100"));
            Host.Load<MoneyConverter>(moneyText);
            Host.Load<ResourceOutput>(moneyText, ("count", text));
            var ui = Go("UI");
            Host.Load<UiManager>(ui, ("_textMoney", text));
            var score = Go("Score");
            Host.Load<Score>(score);

            var player = Go("Player");
            player.tag = "Player";
            player.AddComponent<CharacterController>();
            var stick = Go("Joystick");
            var input = Host.Load<FloatingJoystick>(stick);
            input.Direction = joystick;
            var person = Host.Load<ControllerPerson>(player, ("_fixedJoystick", input), ("moveSpeed", 5f));

            var spawn = Go("Spawn point");
            var spawning = Go("Guest spawner");
            Host.Load<SpawningGuest>(spawning, ("_prefab", prefab), ("_spawnPos", spawn.transform),
                ("_splineComputer", Camera.main.GetComponent<SystemGameGolf>().splineComputer));

            // Objects wake in this order. The save system, money text, UI and score are already
            // awake when the player and spawner run Awake, and the joystick wakes after the
            // player.
            foreach (var g in new[] { save, moneyText, ui, score, player, stick, spawn, spawning })
            {
                g.SetActive(true);
            }
            return person;
        }

        // A guest prefab as the scene's asset holds it, with the game manager and the clothes storage
        // its random look is taken from, and the main camera with a spline from (0, 0, 0) to (100, 0, 0).
        public static GameObject GuestPrefab()
        {
            var manager = Go("Game manager");
            var storage = Host.Load<PlatformStorage>(manager);
            // The storage is filled with four cloth materials, one stick material of each kind and
            // three stickmen before GameManager is given it.
            foreach (var name in new[] { "Bage A", "Bage B", "Bage C", "Bage D" })
            {
                storage.materialCloth.Add(new Material(name));
            }
            storage.GolfSticColor.Add(new Material("Stick"));
            storage.GolfSticColorFirstPhase.Add(new Material("Stick first"));
            for (int i = 0; i < 3; i++)
            {
                var stickman = Go("Green stickman " + i);
                // The Badge and Ornament children stay inactive; only the stickman itself is
                // switched on below.
                Go("Badge", stickman.transform);
                Go("Ornament", stickman.transform);
                storage.greenStics.Add(new GreenSticRef { gameObject = stickman, meshRenderer = stickman.AddComponent<SkinnedMeshRenderer>() });
                stickman.SetActive(true);
            }
            Host.Load<GameManager>(manager, ("platformStorage", storage));
            var camera = Go("Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            var spline = Go("Spline");
            var computer = Host.Load<SplineComputer>(spline, ("points", new[] { Vector3.zero, new Vector3(100, 0, 0) }));
            Host.Load<SystemGameGolf>(camera, ("splineComputer", computer));
            var queue = Go("Queue");
            foreach (var g in new[] { manager, camera, spline, queue })
            {
                g.SetActive(true);
            }

            var prefab = Host.Prefab("Guest");
            prefab.AddComponent<NavMeshAgent>();
            prefab.AddComponent<Animator>();
            prefab.AddComponent<BoxCollider>();
            // Makes count inactive children under the prefab, named by index: ("Body type", 2)
            // gives Body type 0 and Body type 1.
            GameObject[] Children(string name, int count)
            {
                var children = new GameObject[count];
                for (int i = 0; i < count; i++)
                {
                    children[i] = Go(name + " " + i, prefab.transform);
                }
                return children;
            }
            var mesh = Go("Cloth", prefab.transform).AddComponent<SkinnedMeshRenderer>();
            mesh.materials = new Material[2];
            var target = Go("Target", prefab.transform);
            // Target is the only prefab child that is switched on; all the others stay inactive.
            target.SetActive(true);
            Host.Load<Guest>(prefab, ("tg", target.transform), ("SpaceFieldQueue", Host.Load<SpaceFieldQueue>(queue)));
            // Both components stay on the prefab but disabled, so Update does not run for them
            // until something enables them.
            Host.Load<ControllerPerson>(prefab).enabled = false;
            Host.Load<SpawnRandomGuest>(prefab, ("golfSticks", Children("Golf stick", 3)), ("typeSticman", Children("Body type", 2)),
                ("_meshObjects", new[] { mesh }), ("_golfFormMat", new Material[2])).enabled = false;
            return prefab;
        }
    }
}
