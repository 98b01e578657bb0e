/*
 * Checks PointRoom triggers for the boss table, bank manager and divan. Room builds the singletons
 * these triggers reach: the save system with a balance, GameManager, CheckTutorial with a first
 * manager price of 50, the tutor text, GoldCreator, sounds and the player's animator. It then sets
 * the room's private price and runs one frame, so each test starts from a started room. Tests then
 * call OnTriggerEnter, OnTriggerStay or OnTriggerExit directly with a player collider and read the
 * money, gold count, tutorial objects and player state stacks.
 */
using System.Collections.Generic;
using System.Linq;
using _Core.Scripts.StateMachine;
using _Core.Scripts.UI;
using Managers;
using TMPro;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class PointRoomTests : World
    {
        private static PointRoom Room(TypePointRoom type, int money = 0, int price = 0)
        {
            MoneyScene(money);
            Make<GameManager>();
            Make<CheckTutorial>(("IsFirstBossPlace", true), ("_stickMangersPrices", new[] { 50 }));
            Make<UpdateTutorText>(("_text", Make<TextMeshProUGUI>()), ("_bossTableSecond", "Boss table"));
            Make<GoldCreator>(("_goldPrefab", Host.Prefab("Gold")));
            Make<_Core.Sounds.SoundController>();
            var animator = Make<Animator>();
            Make<GameSystemController>(("allMyParams", new AllMyParams { playerManager = Make<PlayerManager>(("_animator", animator)) }));
            var room = Make<PointRoom>(("typePointRoom", type), ("_textPrice", Make<TextMeshPro>()), ("_spaceForCash", Go("Cash").transform));
            Host.Set(room, "_pricePlaycment", price);
            // The frame lets the room run its start-up, which fills the price text read by Price.
            Host.Frame();
            return room;
        }

        private static string Price(PointRoom room) => Get<TMP_Text>(room, "_textPrice").text;

        [Fact]
        public void BossTableShowsTwiceTheFirstManagerPriceAndTheDoubledTextOnEntry()
        {
            var room = Room(TypePointRoom.BossTable);
            // The boss table shows twice the first manager price of 50, so $100.
            Assert.Equal("$100", Price(room));

            // Entering marks the table with "*2" and shows the boss table tutor text, but creates
            // no gold.
            Send(room, "OnTriggerEnter", Player());

            Assert.Equal("*2 $100", Price(room));
            Assert.Equal("Boss table", Get<TMP_Text>(Object.FindObjectOfType<UpdateTutorText>(), "_text").text);
            Assert.True(room.activeTrigger);
            Assert.Equal(0, GoldCreator.Instance.createdGold);
        }

        [Fact]
        public void BankManagerTakesTwiceItsPriceWhenTheBalanceCoversIt()
        {
            // Balance 100 with a price of 30: entering takes twice the price, 60, leaving 40, and
            // the same 60 appears as created gold.
            var room = Room(TypePointRoom.BankManger, 100, 30);
            Send(room, "OnTriggerEnter", Player());

            Assert.Equal(40, SaveSystem.Instance.saveProgress.money);
            Assert.Equal(60, GoldCreator.Instance.createdGold);
            Assert.Equal(1, Get<Transform>(room, "_spaceForCash").childCount);
            Assert.Equal("Place", _Core.Sounds.SoundController.Instance.lastSound);
            Assert.Equal("ACT_GolfhouseMoney1", Object.FindObjectOfType<Animator>().playedState);
            Assert.True(room._progressGuestActive);

            // A fresh room with balance 50 cannot cover 60, so the balance stays 50 and no
            // progress starts.
            room = Room(TypePointRoom.BankManger, 50, 30);
            Send(room, "OnTriggerEnter", Player());
            Assert.Equal(50, SaveSystem.Instance.saveProgress.money);
            Assert.False(room._progressGuestActive);
        }

        [Fact]
        public void StayingAtTheBankStepsItsTutorialHints()
        {
            // Price 10 here, so one charged stay costs 20 and leaves 80.
            var room = Room(TypePointRoom.BankManger, 100, 10);
            var canvas = Make<CanvasUI>(("tutorBankFirst", Go("First")), ("tutorBankSecond", Go("Second", active: false)),
                ("tutorBank3", Go("Third", active: false)), ("tuto", Go("Tuto", active: false)), ("tutorCin4", Go("Cin").transform));
            var player = Player();

            // The first stay steps the bank tutorial: it hides the first hint, stores SecondTutor
            // as 1, shows the tutor and third hint and moves the tutor camera point.
            Send(room, "OnTriggerStay", player);
            Assert.False(canvas.tutorBankFirst.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("SecondTutor"));
            Assert.True(canvas.tuto.activeSelf);
            Assert.Equal(new Vector3(-2.624f, 0, 48.621f), canvas.tutorCin4.position);
            Assert.True(canvas.tutorBank3.activeSelf);
            Assert.Equal(80, SaveSystem.Instance.saveProgress.money);

            // With TouchMoney set the next stay hides the second hint and deletes the key, and it
            // charges nothing more.
            PlayerPrefs.SetInt("TouchMoney", 1);
            Send(room, "OnTriggerStay", player);
            Assert.False(canvas.tutorBankSecond.activeSelf);
            Assert.False(PlayerPrefs.HasKey("TouchMoney"));
            Assert.Equal(80, SaveSystem.Instance.saveProgress.money);
        }

        [Fact]
        public void HandAndEtapTriggersPopTheLastPlayersStatesAndTheDivanSellsAPad()
        {
            var room = Room(TypePointRoom.BankManger);
            var cloth = Make<UpgradeCloth>();
            cloth.enabled = false;
            Host.Set(room, "_upgradeCloth", cloth);
            // Eight states are pushed on the sticks' machine, which is reached through
            // GameManager's player list.
            Host.Set(room, "takeGuestCount", 3);
            var control = Go("Control", active: false);
            var sticks = control.AddComponent<TakeGolfSticksState>();
            sticks.StateMachine = Make<PlayerStateMachine>();
            for (int i = 0; i < 8; i++)
            {
                sticks.StateMachine.PushState(Make<TakeHayState>(), room);
            }
            GameManager.Instance._Players.Add(new PlayerControl { control = control });
            // A stay by a "Hand" collider leaves 2 states; a following "etap" stay leaves 1.
            Send(room, "OnTriggerStay", Player("Hand"));
            Assert.Equal(2, sticks.StateMachine.Count);
            Send(room, "OnTriggerStay", Player("etap"));
            Assert.Equal(1, sticks.StateMachine.Count);

            var place = Go("Pad place");
            // A divan with one pad place, and two pads numbered 2 and 1 under one stack.
            var divan = Make<PointRoom>(("typePointRoom", TypePointRoom.Divan), ("items", new List<Transform> { place.transform }));
            var pads = new[] { 2, 1 }.Select(n => Add<_Core.Scripts.Data.BaseItemMove>(Go("Pad " + n, Go("Stack").transform), ("number", n), ("mass", 1f))).ToArray();
            // The pad numbered 1 sits at z 2 and carries a kinematic body, so its launch can be
            // checked.
            pads[1].transform.position = new Vector3(0, 0, 2);
            var body = Add<Rigidbody>(Go("Body", pads[1].transform), ("isKinematic", true));
            // The first hand stay sells the pad numbered 1: it is detached, its mass set to 0 and
            // its body released with velocity (0, 0, 10).
            Send(divan, "OnTriggerStay", Player("Hand"));
            Assert.True(pads[1].isSell && pads[1].actionStop && !pads[1].isStart);
            Assert.Null(pads[1].transform.parent);
            Assert.Equal(0, pads[1].mass);
            Assert.False(body.isKinematic);
            Assert.Equal(new Vector3(0, 0, 10), body.velocity);
            // The second stay starts the other pad without selling it, hides the place, creates 25
            // gold and parents one object under the place.
            Send(divan, "OnTriggerStay", Player("Hand"));
            Assert.False(pads[0].isSell);
            Assert.True(pads[0].isStart);
            Assert.False(place.activeSelf);
            Assert.Equal(25, GoldCreator.Instance.createdGold);
            Assert.Equal(1, place.transform.childCount);
        }

        [Fact]
        public void LeavingClearsTheGoldTutorObjectOfEveryPlayer()
        {
            var room = Room(TypePointRoom.BankManger);
            // Two players each get a StatePlaceStickManager holding a tutor object, so the exit
            // must clear every player, not just one.
            var places = new List<StatePlaceStickManager>();
            for (int i = 0; i < 2; i++)
            {
                var machine = Make<PlayerStateMachine>();
                places.Add(Add<StatePlaceStickManager>(machine.gameObject, ("GoldCreatorTutorObject", Go("Tutor"))));
                GameManager.Instance._Players.Add(new PlayerControl { control = Go("Control"), Model = new PlayerModel { StateMachine = machine } });
            }
            Send(room, "OnTriggerExit", Player());
            Assert.All(places, p => Assert.Null(p.GoldCreatorTutorObject));
            Assert.False(room.activeTrigger);
        }
    }
}
