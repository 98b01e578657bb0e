/*
 * Follows a guest through its life: spawning onto a spline, being dressed from the platform
 * storage, walking, moving through queue indices, taking end slots, paying cash, sitting on chairs
 * and playing its animations. Most tests start from Walker, which builds a spawner, runs briefly
 * and returns the first guest it placed. The spawner and each guest are expected to share the
 * spline found in the scene, and the dressing code reads from
 * GameManager.Instance.platformStorage. Timed steps are checked on both sides of their deadline so
 * that both early and late behaviour is ruled out.
 */
using System.Linq;
using _Core.Scripts.UI;
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class GuestTests : World
    {
        [Fact]
        public void SpawningGuestPutsGuestsOnTheSplineOneAfterAnother()
        {
            var prefab = GuestPrefab();
            var spawn = Go("Spawn");
            spawn.transform.position = new Vector3(2, 0, 0);
            // The spline comes from the scene as it stands, so the spawner, each controller and
            // each Guest must end up referencing this same instance.
            var spline = Object.FindObjectOfType<SplineComputer>();
            var spawning = Make<SpawningGuest>(("_prefab", prefab), ("_spawnPos", spawn.transform), ("_splineComputer", spline));
            Host.Frame();

            // After one frame the first guest is a child of the spawn point, its random dressing
            // is enabled and its counter is 1.
            var first = spawn.transform.GetChild(0).GetComponent<ControllerPerson>();
            Assert.True(first.GetComponent<SpawnRandomGuest>().enabled);
            Assert.Same(spline, first._splineComputer);
            Assert.Equal(1, first.counter);
            Assert.Same(spline, first.GetComponent<Guest>().splineComputer);

            // UpIndex schedules the next guest. There is still one child at 1.2 s, and a second
            // with counter 2 has appeared by 1.4 s.
            spawning.UpIndex();
            Host.Run(1.2f);
            Assert.Equal(1, spawn.transform.childCount);
            Host.Run(0.2f);
            Assert.Equal(2, spawn.transform.GetChild(1).GetComponent<ControllerPerson>().counter);
        }

        [Fact]
        public void SpawnRandomGuestDressesTheGuestFromACopyOfTheStorage()
        {
            var guest = Object.Instantiate(GuestPrefab()).GetComponent<SpawnRandomGuest>();
            var storage = GameManager.Instance.platformStorage;

            // Exactly one golf stick and one stickman type are active. The storage still lists
            // four cloth materials while the guest holds two, so dressing does not consume the
            // storage list.
            Assert.Single(guest.golfSticks, s => s.activeSelf);
            Assert.Single(Get<GameObject[]>(guest, "typeSticman"), s => s.activeSelf);
            Assert.Equal(4, storage.materialCloth.Count);
            Assert.Equal(2, Get<System.Collections.Generic.List<Material>>(guest, "materials").Count);
            Assert.Equal("Stick", Get<Material[]>(guest, "_golfFormMat")[0].name);
            // Of the storage's green sticks, index 1 and its first child end up active and index 2
            // stays inactive.
            Assert.True(storage.greenStics[1].gameObject.transform.GetChild(0).gameObject.activeSelf);
            Assert.True(storage.greenStics[1].gameObject.activeSelf);
            Assert.False(storage.greenStics[2].gameObject.activeSelf);

            guest.DisactiveGolfStick();
            Assert.DoesNotContain(guest.golfSticks, s => s.activeSelf);
        }

        /// <summary>
        /// A run of 0.04 s is enough for the spawner to place one guest under the spawn point; the
        /// first Guest found there is returned.
        /// </summary>
        private static Guest Walker()
        {
            var spawn = Go("Spawn");
            Make<SpawningGuest>(("_prefab", GuestPrefab()), ("_spawnPos", spawn.transform));
            Host.Run(0.04f);
            return spawn.GetComponentInChildren<Guest>();
        }

        [Fact]
        public void GuestWalksAlongTheSplineAtSpeedFour()
        {
            var guest = Walker();
            // Progress along the spline must grow over one second, ending at x 4 with the agent's
            // speed set to 4.
            float before = guest.splineComputer.Project(guest.transform.position).percent;
            Host.Run(1f);
            Assert.True(guest.splineComputer.Project(guest.transform.position).percent > before);
            Assert.Equal(4f, guest.transform.position.x, 2);
            Assert.Equal(4, guest._navMeshAgent.speed);
        }

        [Fact]
        public void QueueIndicesFollowTheCounters()
        {
            var guest = Walker();
            var queue = guest.SpaceFieldQueue;
            // QueueIndex 0 with IndexTable 2 becomes 1, with the table at 3, after one frame.
            // Setting QueueIndex to 2 must leave the table at 3.
            queue.IndexTable = 2;
            guest.QueueIndex = 0;
            Host.Frame();
            Assert.Equal(1, guest.QueueIndex);
            Assert.Equal(3, queue.IndexTable);
            guest.QueueIndex = 2;
            Host.Frame();
            Assert.Equal(3, queue.IndexTable);

            // A leaving guest gets the index -111 within 0.1 s, and IndexTable2 drops from 5 to 4.
            guest.isLeave = true;
            queue.IndexTable2 = 5;
            Host.Run(0.1f);
            Assert.Equal(-111, guest.QueueIndex);
            Assert.Equal(4, queue.IndexTable2);

            // Only slot 5 of QueuePlace is filled, one unit ahead of the guest. ByPassClothQueue
            // sets _inOtherQueue at once and clears it again within 0.3 s.
            var places = new Transform[6];
            places[5] = Go("Place 5").transform;
            places[5].position = guest.transform.position + Vector3.forward;
            Host.Set(guest, "QueuePlace", places);
            guest.StartCoroutine("ByPassClothQueue");
            Assert.True(guest._inOtherQueue);
            Host.Run(0.3f);
            Assert.False(guest._inOtherQueue);
        }

        [Fact]
        public void EndSlotsCashAndChairsSendTheGuestOn()
        {
            var guest = Walker();
            // Starting from a GolfGuestCount of 3, ChangePosForEnd lowers it to 2. It skips the
            // slot that already has a child and sends the agent to the free slot.
            Make<LevelManager>(("GolfGuestCount", 3));
            var taken = Go("Taken");
            Go("Someone", taken.transform);
            var free = Go("Free");
            free.transform.position = new Vector3(0, 0, 7);
            var room = Make<PointRoom>(("_spaceforQueue", new[] { taken.transform, free.transform }));
            guest.ChangePosForEnd(TypePointRoom.ExitRoom, Vector3.zero, room, room._spaceforQueue);
            Assert.Equal(free.transform.position, guest._navMeshAgent.destination);
            Assert.Equal(2, LevelManager.Instance.GolfGuestCount);

            var register = Go("Fly cash");
            Make<CashRegister>(("FlyCashTrm", register.transform));
            Host.Set(guest, "_cashPrefab", Host.Prefab("Cash").transform);
            var end = Go("End");
            end.transform.position = new Vector3(3, 0, 3);
            // Within 1.1 s the spawned cash ends up under the register at the end point's
            // position.
            guest.SpawnCash(end.transform, 0);
            Host.Run(1.1f);
            Assert.Equal(end.transform.position, register.transform.GetChild(0).position);

            // Entering a chair's trigger sends the agent to the chair and marks it as in another
            // queue. After ChangePosDivanCloth the test waits until the destination returns to the
            // free slot; by then the chair's IsSit must be set.
            var chair = Add<Divanchair>(Go("Divan"), ("chair", Make<Chair>(("animator", Make<Animator>()))));
            chair.chair.transform.position = guest.transform.position + Vector3.forward;
            Send(guest, "OnTriggerEnter", chair.gameObject.AddComponent<BoxCollider>());
            Assert.Equal(chair.chair.transform.position, guest._navMeshAgent.destination);
            Assert.True(guest._inOtherQueue);
            Host.Call(guest.ChangePosDivanCloth);
            Until(() => guest._navMeshAgent.destination == free.transform.position);
            Assert.True(chair.chair.animator.GetBool("IsSit"));
            Assert.Equal(free.transform.position, guest._navMeshAgent.destination);
        }

        [Fact]
        public void GuestAnimationsAndTurns()
        {
            var guest = Walker();
            var animator = guest.GetComponent<Animator>();
            // Child 1 serves as the golf stick: ShootBall shows it, and TakeItem hides it again
            // and sets Take_t.
            Host.Set(guest, "_golfStick", guest.transform.GetChild(1).gameObject);
            guest.ShootBall();
            Assert.True(guest.transform.GetChild(1).gameObject.activeSelf);
            guest.TakeItem();
            Assert.False(guest.transform.GetChild(1).gameObject.activeSelf);
            Assert.True(animator.GetBool("Take_t"));
            guest.GolfAnimChip();
            Assert.True(animator.GetBool("Chip_t"));
            // Exit_field must still be unset at 2.9 s and be set by 3.1 s.
            guest.DisabledSticman();
            Host.Run(2.9f);
            Assert.False(animator.GetBool("Exit_field"));
            Host.Run(0.2f);
            Assert.True(animator.GetBool("Exit_field"));
            // RotateOnGame must bring the guest to a y angle of 160 within 1.1 s.
            guest.RotateOnGame();
            Host.Run(1.1f);
            Assert.Equal(160f, guest.transform.eulerAngles.y, 1);
        }
    }
}
