/*
 * Tests the lawn-cutting flow: SystemCuteGrass lays out grass triggers and hay, and
 * TakeLawnMovesState brings the lawn mower in after the golf-sticks state ends. Grass builds an
 * inactive layer holding every object the system needs, then activates it and runs a frame so the
 * layout happens in Start with all fields set. The mower test registers work on the golf-sticks
 * state's actionOnDisable list and checks that this work runs only when that state is disabled.
 * Expected sizes are derived from the plane's z scale and the collider index.
 */
using System.Collections.Generic;
using System.Linq;
using _Core.Scripts.StateMachine;
using Core.GeneralData;
using PT.Garden;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class LawnTests : World
    {
        /// <summary>
        /// Each collider gets its own parent because the system sizes the parent's z scale; the
        /// plane's z scale of 3 drives those sizes. The hay parent starts with one old child, which
        /// the system must remove.
        /// </summary>
        private static SystemCuteGrass Grass(bool rotation, out List<Transform> colliders, out Transform plane)
        {
            var layer = Go("Layer", active: false);
            layer.AddComponent<TypeLayer>().startRotationLayer = rotation;
            colliders = new List<Transform>();
            for (int i = 0; i < 3; i++)
            {
                colliders.Add(Go("Collider", Go("Collider parent " + i).transform).transform);
            }
            plane = Go("Plane").transform;
            plane.localScale = new Vector3(1, 1, 3);
            Go("Plane child", plane).tag = "Grass";
            var trigger = Host.Prefab("Grass trigger");
            trigger.AddComponent<TriggerGrass>();
            Go("Mark", trigger.transform);
            var hay = Go("Hay");
            Go("Old hay", hay.transform);
            var spawnHay = Go("Spawn hay");
            for (int i = 0; i < 3; i++)
            {
                Go("Hay " + i, spawnHay.transform);
            }
            var field = Go("Field");
            field.AddComponent<MeshRenderer>();
            var grass = Add<SystemCuteGrass>(Go("Grass", layer.transform), ("_grassTriggers", colliders), ("_planeTr", plane),
                ("_prefabTriggerGrass", trigger), ("_parentHay", hay.transform), ("_spawnHay", spawnHay.transform),
                ("_field", field), ("_movingTool", Go("Tool").transform), ("_inventorySystem", Make<InventorySystem>()),
                ("_bfMowingUI", Add<BF_MowingUI>(Go("Mowing UI"), ("mowingField", field.GetComponent<MeshRenderer>()))), ("index", 1));
            layer.SetActive(true);
            Host.Frame();
            return grass;
        }

        [Fact]
        public void StartSpawnsOneTriggerPerColliderAndCutsSwitchOnTheHayOnce()
        {
            var grass = Grass(true, out var colliders, out var plane);
            // Start clears the old hay and sets the game count to 1, which matches the index
            // passed in.
            Assert.Equal(0, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Old hay"));
            Assert.Equal(1, grass.CurrentCountGame);
            var triggers = plane.GetChild(0).GetComponentsInChildren<TriggerGrass>();
            // The first trigger is horizontal and the other two vertical, and only the second
            // shows its marker. The first sits at (170, 120, 0.35) with the Grass tag.
            Assert.Equal(new[] { CutType.Horizontal, CutType.Vertical, CutType.Vertical }, triggers.Select(t => t.type));
            Assert.Equal(new[] { false, true, false }, triggers.Select(t => t.transform.GetChild(0).gameObject.activeSelf));
            Assert.Equal(new Vector3(170, 120, 0.35f), triggers[0].transform.localPosition);
            Assert.Equal("Grass", triggers[0].tag);
            // In the rotated layout each parent's z scale is the plane's 3 divided by 1, 2 and 3.
            Assert.Equal(new[] { 3f, 1.5f, 1f }, colliders.Select(c => c.parent.localScale.z));
            // At the starting collider scale of 1 the lawn does not need respawning.
            Assert.False(grass.Respawnlawn());

            // Entering trigger 1 switches on hay 1 under the spawn parent and disables the mowing
            // UI's field renderer.
            Send(triggers[1], "OnTriggerEnter", Player());
            var hay = Get<Transform>(grass, "_spawnHay").GetChild(1).gameObject;
            Assert.True(hay.activeSelf);
            Assert.False(Object.FindObjectOfType<BF_MowingUI>().mowingField.enabled);

            // A collider z scale of 8 makes Respawnlawn true. CuttFieldStart brings collider 0 to
            // 0.8, after which it is false again.
            colliders.ForEach(c => c.localScale = new Vector3(1, 1, 8));
            Assert.True(grass.Respawnlawn());
            grass.CuttFieldStart();
            Assert.Equal(0.8f, colliders[0].localScale.z, 3);
            Assert.False(grass.Respawnlawn());
        }

        [Fact]
        public void FlatLayoutSpacesTheTriggersFromTheWiderPlane()
        {
            Grass(false, out var colliders, out var plane);
            // In the flat layout the widths are 3.2 divided by 1, 2 and 3. Collider 1 is placed at
            // 0.2 + 2 × 1.6 × 0.335, and the plane still receives three triggers.
            Assert.Equal(new[] { 3.2f, 1.6f, 3.2f / 3 }, colliders.Select(c => c.parent.localScale.z));
            Assert.Equal(0.2f + 2 * 1.6f * 0.335f, colliders[1].localPosition.z, 4);
            Assert.Equal(3, plane.GetChild(0).childCount);
        }

        [Fact]
        public void LawnMoverWalksOnceTheGolfSticksStateIsDisabled()
        {
            // The room starts inactive so its point room can be wired into the golf-sticks state
            // before that state wakes.
            var room = Go("Room", active: false);
            var cart = Go("Cart");
            cart.AddComponent<Animator>();
            var sticks = Add<TakeGolfSticksState>(room, ("startTriggerInviteGuest", Go("Invite")), ("tutorStartText", Go("Tutor")),
                ("cartAnimator", cart.AddComponent<CartAnimator>()));
            var pointRoom = Add<PointRoom>(room, ("_shelf", Go("Shelf")), ("triggerLapCase", Go("Lap case").transform));
            Host.Set(sticks, "_pointRoom", pointRoom);
            Add<PositionPainter>(Go("Spider", pointRoom.triggerLapCase)).gameObject.AddComponent<PositionStandSpider>();
            room.SetActive(true);
            var model = Go("Lawn mower", active: false);
            var animator = model.AddComponent<Animator>();
            var trigger = Make<TriggerGrass>();
            trigger.gameObject.SetActive(false);
            var lawn = Add<TakeLawnMovesState>(Go("Lawn state"), ("_lawnObjectModel", model), ("_triggerGrass", trigger),
                ("_movingTool", Go("Tool", active: false).AddComponent<ParticleSystem>()));
            Host.Frame();

            // A first StartState registers nothing. PutState shows the mower model and clears the
            // list, StartWaitLawnMover raises the wait flag, and two more StartState calls
            // register exactly one action.
            lawn.StartState(pointRoom);
            Assert.Empty(sticks.actionOnDisable);
            sticks.actionOnDisable.Add(() => { });
            lawn.PutState(pointRoom);
            Assert.True(model.activeSelf);
            Assert.Empty(sticks.actionOnDisable);
            lawn.StartWaitLawnMover();
            Assert.True(lawn.waitTakeLawnMover);
            lawn.StartState(pointRoom);
            lawn.StartState(pointRoom);
            Assert.Single(sticks.actionOnDisable);

            // Disabling the sticks state runs the registered action. The mower plays Root until
            // the cart's animation end, then Walking Anim; the trigger and tool become active and
            // the state becomes the current cutting state.
            sticks.enabled = false;
            Host.Frame();
            Assert.Equal("Root", animator.playedState);
            Send(cart.transform, "OnAnimationEnd");
            Host.Frame();
            Assert.Equal("Walking Anim", animator.playedState);
            Assert.True(trigger.gameObject.activeSelf);
            Assert.True(Get<ParticleSystem>(lawn, "_movingTool").gameObject.activeSelf);
            Assert.Same(lawn, GeneralData.CurrentLawnMovesCuttingState);

            // With a new cart, a put-then-start cycle and another disable leave the mower still in
            // Walking Anim.
            sticks.cartAnimator = Make<CartAnimator>();
            sticks.enabled = true;
            lawn.PutState(pointRoom);
            lawn.StartState(pointRoom);
            sticks.enabled = false;
            Assert.Equal("Walking Anim", animator.playedState);
        }
    }
}
