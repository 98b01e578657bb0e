/*
 * Checks the player states that move golf sticks and foot items between a room's shelf and its
 * image slots. Spot builds a SpaceForItem with its tutor, images, type and one ComandItem whose
 * compile object sits under "Green Stick". Room gives a shelf with three sticks and three image
 * slots. Player builds an inactive player, adds the state with the room and a MainGameInfo
 * appended to the given fields, then activates it and runs a frame so the state starts configured.
 * Tests push and pop states on the machine and step time to see items reparented, tutors toggled
 * and steps recorded.
 */
using System.Collections.Generic;
using System.Linq;
using _Core.Scripts.StateMachine;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;
using Xunit;
using Button = _Core.Scripts.StateMachine.Button;

namespace Tests
{
    public class StateTests : World
    {
        private static SpaceForItem Spot(string name, Transform parent, ItemsType type = ItemsType.Other)
        {
            // The tutor starts inactive; tests switch it on and off to gate when an item may move.
            var spot = Add<SpaceForItem>(Go(name, parent), ("tutorItem", Go(name + " tutor", active: false)),
                ("_image", Make<Image>()), ("_typeStick", type), ("_compile", Make<Image>()));
            var command = Add<ComandItem>(Go(name + " command"), ("_image", spot._image.transform),
                ("_compile", Go("Compile", Go("Green Stick").transform).transform));
            spot._comandItems.Add(command);
            // Every spot gets button level 3; one test raises a stick to 4.
            spot.gameObject.AddComponent<Button>().buttonLevel = 3;
            return spot;
        }

        private static PointRoom Room()
        {
            var shelf = Go("Shelf");
            var room = Make<PointRoom>(("_shelf", shelf), ("tutorNext", Go("Next")), ("_animator", Make<Animator>()),
                ("_battery", Go("Battery", active: false)), ("_foot", Go("Foot")), ("_stopTutorText", "Foot tutor"),
                ("_tutorText", Go("Tutor text", active: false)), ("_batteryGameObject", Go("Battery place").transform));
            for (int i = 0; i < 3; i++)
            {
                Spot("Stick " + i, shelf.transform);
                room._images.Add(Spot("Image " + i, null));
            }
            return room;
        }

        private static T Player<T>(PointRoom room, out PlayerStateMachine machine, params (string, object)[] fields) where T : State
        {
            // The player is built inactive so the state is fully configured before it runs.
            var player = Go("Player", active: false);
            player.AddComponent<Animator>();
            Add<MaxFx>(Go("Fx", player.transform), ("maxFxObject", Go("Max")));
            machine = player.AddComponent<PlayerStateMachine>();
            // The room and a fresh MainGameInfo are always appended after the caller's fields.
            var state = Add<T>(player, fields.Append(("_pointRoom", room)).Append(("_mainGameInfo", Make<MainGameInfo>())).ToArray());
            player.SetActive(true);
            Host.Frame();
            return state;
        }

        [Fact]
        public void GolfSticksAreTakenOntoTheImagesThenAssembledIntoTheirClub()
        {
            var room = Room();
            var sticks = Player<TakeGolfSticksState>(room, out var machine, ("startTriggerInviteGuest", Go("Invite")),
                ("tutorStartText", Go("Start text", active: false)), ("delayTakeGolSticks", 0.1f), ("_prefabGolfStick", Host.Prefab("Club")));
            // The state's items are the three sticks found on the shelf.
            var shelf = sticks._items.ToArray();
            // The third stick has its tutor on and button level 4, the second is renamed "Blue
            // Stick", and the game info and database are set so the sticks can complete.
            shelf[2].tutorItem.SetActive(true);
            shelf[2].GetComponent<Button>().buttonLevel = 4;
            shelf[1]._comandItems[0]._compile.parent.name = "Blue Stick";
            Host.Set(Object.FindObjectOfType<MainGameInfo>(), "_comandName", "Tip");
            Add<DataBase>(Go("Base", Make<DatabaseController>().transform), ("_textInGame", new List<GameObject> { Go("Tip", active: false) }),
                ("_score", new Status { _completeAllComands = true }));
            machine.PushState(sticks, room);
            // After 0.15 seconds the first stick's tutor is expected to be shown.
            Host.Run(0.15f);
            Assert.True(shelf[0].tutorItem.activeSelf);
            shelf[0].tutorItem.SetActive(false);
            shelf[2].tutorItem.SetActive(false);
            // With tutors off, 0.1 seconds moves the third stick to its image while the second
            // stays on the shelf.
            Host.Run(0.1f);
            Assert.Same(room._images[2].transform, shelf[2].transform.parent);
            Assert.Same(room._shelf.transform, shelf[1].transform.parent);
            // By 2 seconds the first stick is on its image, the invite trigger is active, the
            // state is empty and three steps are recorded.
            Host.Run(2f);
            Assert.Same(room._images[0].transform, shelf[0].transform.parent);
            Assert.True(Get<GameObject>(sticks, "startTriggerInviteGuest").activeSelf);
            Assert.True(sticks.isEmpty);
            Assert.Equal(3, Object.FindObjectOfType<MainGameInfo>().steps.Count);

            // One used part with a blue sprite at step 1 and an inactive club form the stick to
            // assemble.
            var part = Add<_image>(Go("Part"), ("_isUse", true), ("_blue", new Sprite()));
            part._step.Add(1);
            var club = Add<_image>(Go("Club", active: false));
            DatabaseController.Instance.dataSaving = new DataSaving { sticksToAssemble = new() { new StickToAssemble { _golfStickCollect = club, _itemsForAssambel = new() { part } } } };
            shelf[2].tutorItem.SetActive(true);
            // Popping the state runs the assembly: 1.5 seconds later the first two sticks are
            // destroyed, the club is shown with the part's blue sprite and StopPut is set.
            machine.PopState();
            Host.Run(1.5f);
            // The tutor is read through the destroyed C# reference, which still holds its field.
            Assert.True(shelf[0] == null && shelf[1] == null && shelf[0].tutorItem.activeSelf);
            Assert.True(club.gameObject.activeSelf);
            Assert.Same(part._blue, club._blue);
            Assert.True(sticks.GetComponent<Animator>().GetBool("StopPut"));

            room._parentOneArmchair = Go("Armchair");
            room._destinationGolfSticks = new[] { Go("Slot 0").transform, Go("Slot 1").transform };
            room._destinationGolfSticks[1].localPosition = new Vector3(2, 0, 0);
            // Each clone fills the next slot, so the second reaches slot 1's local position (2, 0,
            // 0) at scale 0.28 within 0.6 seconds.
            sticks.ClonePrefabStick();
            var second = sticks.ClonePrefabStick();
            Host.Run(0.6f);
            Assert.Equal(new Vector3(2, 0, 0), second.localPosition);
            Assert.Equal(Vector3.one * 0.28f, second.localScale);
        }

        [Fact]
        public void FootStateTakesTheRoomsItemsAndPutsEachByItsType()
        {
            var room = Room();
            // The room's battery inventory has inactive foot and camera objects so entering the
            // state can be seen turning the camera on.
            room._batteryForInventory = Add<BatteryForInventory>(Go("Inventory"), ("_footancle", Go("Footancle", active: false)), ("_cam", Go("Cam", active: false)));
            var foot = Player<TakeFootState>(room, out var machine, ("_controllerTextsInGame", Make<ControllerTextsInGame>()));
            // A disabled ControllerPerson is added to the player before the state runs.
            foot.gameObject.AddComponent<ControllerPerson>().enabled = false;
            var item = Spot("Item", foot.transform);
            item._pointRoom = room;
            // The battery spot has type Battery, so pushing the state collects only the plain
            // item.
            var battery = Spot("Battery", foot.transform, ItemsType.Battery);
            battery._pointRoom = room;
            Host.Frame();

            // Pushing disables every image's compile, shows the tutor text and camera and hides
            // the foot.
            machine.PushState(foot, room);
            Assert.All(room._images, i => Assert.False(i._compile.enabled));
            Assert.True(Get<GameObject>(room, "_tutorText").activeSelf);
            Assert.True(room._batteryForInventory._cam.activeSelf);
            Assert.Equal(new[] { item }, foot._items);
            Assert.False(room._foot.activeSelf);
            // Two seconds move the item onto the first image and show the foot again.
            Host.Run(2f);
            Assert.Same(room._images[0].transform, item.transform.parent);
            Assert.True(room._foot.activeSelf);

            foot._items.Add(battery);
            // Popping with the battery added shows only the battery's command compile, stores the
            // "Foot tutor" key, hides the tutor text, records EasyRoms and sets StopPut.
            machine.PopState();
            Host.Run(5f);
            Assert.False(item._comandItems[0]._compile.gameObject.activeSelf);
            Assert.True(battery._comandItems[0]._compile.gameObject.activeSelf);
            Assert.True(PlayerPrefs.HasKey("Foot tutor"));
            Assert.False(Get<GameObject>(room, "_tutorText").activeSelf);
            Assert.Contains(TaskInGameType.EasyRoms, Object.FindObjectOfType<MainGameInfo>().steps);
            Assert.True(foot.GetComponent<Animator>().GetBool("StopPut"));

            // Once the "Foot tutor" key is stored, pushing again no longer shows the tutor text.
            machine.PushState(foot, room);
            Assert.False(Get<GameObject>(room, "_tutorText").activeSelf);
        }
    }
}
