/*
 * Exercises the gameplay triggers that move the game manager between states: the hay zone handing
 * over golf sticks, the money zone, a golf round timed against a screen effect, and the trigger
 * that buys a golf field. Scenes are wired by passing private field names to Make and Add, and
 * trigger callbacks are invoked directly with Send rather than through physics. Each check reads
 * the manager's state and counters, or the activity of the objects a trigger touched.
 */
using System.Collections.Generic;
using _Core.Scripts.ScriptObject;
using UI.Camera;
using UI.Game;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class FieldTests : World
    {
        [Fact]
        public void HayZoneTakesOneStickAtATimeUnderTheQueueLimit()
        {
            var room = Make<PointRoom>();
            // A fresh ValuePlace makes the room's Value count only the hay added in this test.
            room._valuePlace = new ValuePlace();
            var manager = Make<GameManager>(("playerController", Make<PlayerController>()), ("scoreSystem", Make<ScoreSystem>()),
                ("platformStorage", Make<PlatformStorage>(("executorIndex", 2))), ("PlayerMoneySpawnTag", "Money"));
            Make<ProgressGuest>(("_prjgressField", Make<Image>()), ("_prjgressFieldCloth", Make<Image>()));
            var limit = ScriptableObject.CreateInstance<ValueQueueBeforePlace>();
            // A limit of two means only two of the three sticks are handed over, however many stay
            // events arrive.
            limit.CountInFrontHousePlacement = 2;
            var inventory = Make<PointInventory>();
            var sticks = new[] { Go("Stick 0"), Go("Stick 1"), Go("Stick 2") };
            foreach (var stick in sticks)
            {
                // The inventory keeps the sticks in creation order; after two hand-overs stick 1
                // is inactive while stick 2 stays active.
                inventory._inventoryGolfStick.Add(stick.transform);
            }
            var animator = Make<Animator>();
            var state = Make<StateGamePlay>(("_gameManager", manager), ("_valueQueueBeforePlace", limit), ("_animator", animator), ("pointInventory", inventory));
            var zone = Add<MlemHayZone>(Go("Hay zone"), ("_pointRef", room));
            // This tag is what the state matches on to treat the collider as the hay zone and
            // switch to PlaceHay.
            zone.tag = "PlayerZoneStich";
            var collider = zone.gameObject.AddComponent<BoxCollider>();

            Send(state, "OnTriggerEnter", collider);
            Assert.Equal(GameManager.GameplayState.PlaceHay, manager.stateGamePlay);
            Assert.True(animator.GetBool("TakeIdle"));
            // Three stays against a limit of two must leave countHay, the room value and farmCount
            // at 2, and stickNumber at 4.
            for (int i = 0; i < 3; i++)
            {
                Send(state, "OnTriggerStay", collider);
            }
            Assert.Equal(2, zone.countHay);
            Assert.False(sticks[1].activeSelf);
            Assert.True(sticks[2].activeSelf);
            Assert.Equal(4, manager.stickNumber);
            Assert.Equal(2, room._valuePlace.Value);
            Assert.Equal(2, manager.scoreSystem.farmCount);

            Send(state, "OnTriggerExit", collider);
            Assert.Equal(GameManager.GameplayState.TakeHay, manager.stateGamePlay);
            Assert.Null(manager.playerController.activePointRoom);

            // Entering a Money2 zone points the player at that zone's room and switches to
            // UpWorkerCell; leaving returns the state to GameReady.
            var money = Add<OnlyMoney>(Go("Money zone"), ("point", room.gameObject));
            money.tag = "Money2";
            Send(state, "OnTriggerEnter", money.gameObject.AddComponent<BoxCollider>());
            Assert.Same(room, manager.playerController.activePointRoom);
            Assert.Equal(GameManager.GameplayState.UpWorkerCell, manager.stateGamePlay);
            Send(state, "OnTriggerExit", money.GetComponent<Collider>());
            Assert.Equal(GameManager.GameplayState.GameReady, manager.stateGamePlay);
        }

        [Fact]
        public void GolfRoundSpawnsTheBallAfterTheScreenEffectAndLeavingEndsIt()
        {
            var camera = Go("Camera rig");
            var monitor = camera.AddComponent<CMFreeLookWithMonitor>();
            Make<MouseDetectionSystem>(("Camera", Add<Camera>(Go("Camera", camera.transform))));
            // The kicks are seeded at 3 so that their reset to 0 after leaving is visible.
            MouseDetectionSystem.Instance._systemGameFoot.totalKicks = 3;
            var screen = Make<ScreenRepImage>();
            var flag = Go("FlagCenter");
            var start = Go("Start").transform;
            var golf = Make<SystemGameGolf>(("_ballprefab", Host.Prefab("Ball")), ("_startPoint", start));

            // The screen effect is repeating at 2.5 s, and no ball exists yet at 4.7 s. By 4.8 s
            // the effect has stopped, a ball scaled 0.08 sits under the start point, the camera
            // follows FlagCenter and the push action is set.
            golf.StartGameGolf(null);
            Host.Run(2.5f);
            Assert.True(screen.isRepeat);
            Host.Run(2.2f);
            Assert.Equal(0, start.childCount);
            Host.Run(0.1f);
            Assert.False(screen.isRepeat);
            Assert.Same(flag.transform, monitor.target);
            Assert.Equal(new Vector3(0.08f, 0.08f, 0.08f), start.GetChild(0).localScale);
            Assert.NotNull(golf.actionPushball);

            // Leaving removes the ball within one frame and zeroes the kick count.
            golf.LeaveSticman();
            Host.Frame();
            Assert.Equal(0, start.childCount);
            Assert.Equal(0, MouseDetectionSystem.Instance._systemGameFoot.totalKicks);
        }

        [Fact]
        public void PlayerEnteringBuysTheGolfFieldUnlessAModelHasItsId()
        {
            var system = Make<GolfFieldSystem>();
            // The only stored model has id 1 while the function carries id 2, so the first entry
            // buys the field: the function is active, the field is shown and the trigger hides
            // itself.
            system._golfModels.Add(new GolfModel { Id = 1 });
            var field = Go("Field", active: false);
            var function = Add<GolfFunction>(field, ("_modelId", 2));
            var trigger = Make<TriggerBuyGolfField>(("_target", field));
            var player = Player();
            player.gameObject.AddComponent<PlayerMainController>();

            Send(trigger, "OnTriggerEnter", player);
            Assert.True(function.isActive);
            Assert.True(field.activeSelf);
            Assert.False(trigger.gameObject.activeSelf);

            field.SetActive(false);
            function.isActive = false;
            // Once a model with id 2 exists, entering still shows the field but leaves the
            // function inactive and the trigger in place.
            system._golfModels.Add(new GolfModel { Id = 2 });
            trigger.gameObject.SetActive(true);
            Send(trigger, "OnTriggerEnter", player);
            Assert.True(field.activeSelf);
            Assert.False(function.isActive);
            Assert.True(trigger.gameObject.activeSelf);
        }
    }
}
