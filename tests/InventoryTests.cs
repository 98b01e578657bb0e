/*
 * Checks how the player's inventory picks a slot for the next item and how field slots unlock,
 * spawn their essence and show their cards. Row places a row at x 10 with slots one unit apart,
 * and Put drops a typed item half a unit above a slot, so expected world positions can be read off
 * directly. Slot builds a slot inactive, wires its lock, save and trigger components, then
 * activates it and runs a frame so their start-up logic runs with those fields set.
 */
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class InventoryTests : World
    {
        /// <summary>
        /// Slot i of a row sits at world x 10 + i; for example, slot 1 is at (11, 0, 0).
        /// </summary>
        private static Transform Row(string name, int slots)
        {
            var row = Go(name).transform;
            row.position = new Vector3(10, 0, 0);
            for (int i = 0; i < slots; i++)
            {
                Go("Slot " + i, row).transform.localPosition = new Vector3(i, 0, 0);
            }
            return row;
        }

        /// <summary>
        /// The item sits half a unit above its slot, which is how a returned position that points
        /// at the item can be told apart from one that points at the slot.
        /// </summary>
        private static Item Put(Transform slot, TypeGift type, bool drag = false)
        {
            var item = Add<Item>(Go("Item", slot), ("IsDrag", drag));
            item.NameData.type = type;
            item.transform.localPosition = new Vector3(0, 0.5f, 0);
            return item;
        }

        [Fact]
        public void ItemsGoToTheFirstEmptyOrCupSlotOfRowOneThenRowTwo()
        {
            var row1 = Row("Row 1", 3);
            var row2 = Row("Row 2", 2);
            var hay = Row("Hay row", 2);
            var inventory = Make<InventorySystem>(("_row1", row1), ("_row2", row2), ("_rowForHay", hay));
            // Slot 0 holds hay, so the first usable slot is slot 1 at (11, 0, 0).
            Put(row1.GetChild(0), TypeGift.Golfhay);

            var space = inventory.GetPosItem();
            Assert.Same(row1.GetChild(1), space.row);
            Assert.Equal(new Vector3(11, 0, 0), space.pos);
            // A full cup counts as a usable target: the answer becomes the cup itself, at its
            // raised position (11, 0.5, 0).
            var cup = Put(row1.GetChild(1), TypeGift.CupFull);
            space = inventory.GetPosItem();
            Assert.Same(cup, space.itemRef);
            Assert.Equal(new Vector3(11, 0.5f, 0), space.pos);

            // Even with five more empty children added to row 1, the answer moves to the first
            // slot of row 2.
            for (int i = 0; i < 5; i++)
            {
                Go("Slot", row1);
            }
            Assert.Same(row2.GetChild(0), inventory.GetPosItem().row);

            // While the hay item is being dragged, GetPosHay returns the hay row itself. Once it
            // is dropped, the item is returned. Once it is a cup, the position is zero.
            var dragged = Put(hay.GetChild(0), TypeGift.Golfhay, drag: true);
            Assert.Same(hay, inventory.GetPosHay().row);
            dragged.IsDrag = false;
            Assert.Same(dragged, inventory.GetPosHay().itemRef);
            dragged.NameData.type = TypeGift.CupFull;
            Assert.Equal(Vector3.zero, inventory.GetPosHay().pos);

            var inRow2 = Put(row2.GetChild(0), TypeGift.CupFull);
            // ResetAllInvent zeroes the local positions of the hay-row and row-two items but
            // leaves the cup in row 1 at its 0.5 offset.
            inventory.ResetAllInvent();
            Assert.Equal(Vector3.zero, dragged.transform.localPosition);
            Assert.Equal(Vector3.zero, inRow2.transform.localPosition);
            Assert.Equal(new Vector3(0, 0.5f, 0), cup.transform.localPosition);
        }

        /// <summary>
        /// The essence prefab is registered first, and the slot's inactive child stands in for its
        /// spawned content.
        /// </summary>
        private static GameObject Slot(bool unlocked, bool tutor, out PointRoom room)
        {
            room = Make<PointRoom>();
            var essence = Host.Prefab("Essence");
            Make<ParkEssencePriceSystem>().AddObjects.Add(essence);
            var slot = Go("Slot", active: false);
            Go("Spawned", slot.transform, false);
            Add<LockedPosition>(slot, ("IsUnock", unlocked));
            Add<ItemSave>(slot, ("_pointRoom", room));
            Add<ActivateTrigger>(slot, ("Card", Go("Card")), ("IsTutor", tutor));
            slot.SetActive(true);
            Host.Frame();
            return slot;
        }

        [Fact]
        public void UnlockedSlotSpawnsItsEssenceAndTheCardFollowsThePlayer()
        {
            var slot = Slot(true, false, out var room);
            // An unlocked slot marks the first zone as unlocked, places the essence at local (0,
            // 10, 0) under the slot, shows its child, becomes busy and shows its card.
            Assert.Equal(new[] { true, false }, room.ZoneUnlock);
            Assert.Equal(new Vector3(0, 10, 0), room.EssenceObject.transform.localPosition);
            Assert.Same(slot.transform, room.EssenceObject.transform.parent);
            Assert.True(slot.transform.GetChild(0).gameObject.activeSelf);
            Assert.True(slot.GetComponent<ItemSave>().busy);
            var card = Get<GameObject>(slot.GetComponent<ActivateTrigger>(), "Card");
            Assert.True(card.activeSelf);

            // A non-player leaving does not hide the card; only the player leaving does, and the
            // player entering shows it again.
            var player = MakeGuest("Player");
            Send(slot.GetComponent<ActivateTrigger>(), "OnTriggerExit", player.GetComponent<Collider>());
            Assert.True(card.activeSelf);
            player.IsPlayer = true;
            Send(slot.GetComponent<ActivateTrigger>(), "OnTriggerExit", player.GetComponent<Collider>());
            Assert.False(card.activeSelf);
            Send(slot.GetComponent<ActivateTrigger>(), "OnTriggerEnter", player.GetComponent<Collider>());
            Assert.True(card.activeSelf);
        }

        [Fact]
        public void LockedSlotsHideTheirCardsAndTheTutorialCardWaitsForItsZone()
        {
            var slot = Slot(false, false, out _);
            Assert.False(Get<GameObject>(slot.GetComponent<ActivateTrigger>(), "Card").activeSelf);
            Assert.False(slot.GetComponent<LockedPosition>().IsUnock);

            // With Zone at 2, a locked tutorial slot still shows its card; once Tutor is also 2, a
            // new locked tutorial slot hides it.
            PlayerPrefs.SetInt("Zone", 2);
            slot = Slot(false, true, out _);
            Assert.True(Get<GameObject>(slot.GetComponent<ActivateTrigger>(), "Card").activeSelf);
            PlayerPrefs.SetInt("Tutor", 2);
            slot = Slot(false, true, out _);
            Assert.False(Get<GameObject>(slot.GetComponent<ActivateTrigger>(), "Card").activeSelf);
        }
    }
}
