/*
 * Exercises BuyPlacement, the spot that takes money from the save while the player stands in its
 * trigger, along with its dialog, tutorial and AnimBuy coin effects. Each test builds a fresh
 * scene through the shared World helpers, drives trigger messages by hand with Send, and advances
 * simulated time with Host.Frame, Host.Run and Until. It then asserts on money, price text, child
 * activity and dialog state. Spot builds the same purchase spot every time, varying only money,
 * price and the tutorial flag, so the numbers in each test trace back to those inputs.
 */
using _Core.Scripts.UI;
using TMPro;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class BuyTests : World
    {
        /// <summary>
        /// Builds a purchase spot for the given money and price. The spot stays inactive while its
        /// eight children, collider, price label and components are added, and is switched on only
        /// after BuyPlacement's fields are set. One frame then runs before the spot is returned.
        /// </summary>
        private static BuyPlacement Spot(int money, int price, bool isTutor = false)
        {
            MoneyScene(money);
            Make<ToolManager>();
            // Two-line dialog texts. The tests expect the second line of each ("walk 1", "tutor
            // 1") to be the one shown.
            Make<RawManager>(("fileTutorWalk", "walk 0\nwalk 1"), ("fileTutor", "tutor 0\ntutor 1"));
            Make<IEDialog>(("_panel", Go("Dialog", active: false)), ("_text", Make<TextMeshProUGUI>()));
            var spot = Go("Spot", active: false);
            spot.AddComponent<SpaceFieldQueue>();
            for (int i = 0; i < 8; i++)
            {
                // The third argument is false only for child 1, so child 1 starts hidden. The
                // first test expects it to be shown once paying has begun.
                Go("Child " + i, spot.transform, i != 1);
            }
            spot.transform.GetChild(0).gameObject.AddComponent<BoxCollider>();
            Add<TextMeshPro>(Go("Price", spot.transform.GetChild(0)));
            // Registers the spot in Ref's placementForActive array.
            Make<Ref>(("placementForActive", new[] { spot }));
            var buy = Add<BuyPlacement>(spot, ("_startPrice", price), ("isTutor", isTutor), ("stopControlOnTutor", true));
            spot.SetActive(true);
            Host.Frame();
            return buy;
        }

        private static string PriceText(BuyPlacement buy) => buy.GetComponentInChildren<TextMeshPro>().text;

        [Fact]
        public void PaysOneUnitAtATimeUntilTheMoneyIsGone()
        {
            // Money 6 against price 10 means only 6 units can be paid. Money ends at 0,
            // _localPrice at 6, and the label at 10 - 6 = 4.
            var buy = Spot(6, 10);
            Assert.False(buy.transform.GetChild(7).gameObject.activeSelf);
            var player = Player();
            Send(buy, "OnTriggerEnter", player);
            // Entering shows the second line of fileTutorWalk at once, before any frame runs, and
            // textController stays false.
            Assert.Equal("walk 1", Get<TMP_Text>(IEDialog.instance, "_text").text);
            Assert.False(IEDialog.instance.textController);

            Host.Run(0.5f);
            // Waiting on the label, not a fixed time, keeps the test independent of the exact pay
            // rate.
            Until(() => PriceText(buy) == "4");

            Assert.Equal(0, SaveSystem.Instance.saveProgress.money);
            Assert.Equal(6, Get<int>(buy, "_localPrice"));
            Assert.Equal("4", PriceText(buy));
            Assert.True(buy.transform.GetChild(1).gameObject.activeSelf);
            Assert.False(buy.transform.GetChild(3).gameObject.activeSelf);
            // The last haptic pulse sent while paying is expected to be the light one.
            Assert.Equal(UnityEngine.iOS.ImpactFeedback.Light, TapticManager.LastPulse);

            Send(buy, "OnTriggerExit", player);
            Assert.False(IEDialog.instance.textController);
            // Leaving with the price still unpaid marks the spot as having been active.
            Assert.True(buy.isWasActive);
        }

        [Fact]
        public void PaysThePriceInFullAndStopsWhenThePlayerLeaves()
        {
            // Money 20 and price 10: the full price is paid, leaving 20 - 10 = 10 and a label of
            // 0.
            var buy = Spot(20, 10);
            Send(buy, "OnTriggerEnter", Player());
            Host.Run(0.7f);
            Until(() => PriceText(buy) == "0");
            Assert.Equal(10, SaveSystem.Instance.saveProgress.money);
            Assert.Equal("0", PriceText(buy));
            Assert.False(buy.transform.GetChild(3).gameObject.activeSelf);

            buy = Spot(20, 10);
            var player = Player();
            Send(buy, "OnTriggerEnter", player);
            // The player leaves a second spot after 0.2 s. Paying stops at the exit, so after
            // another second only 2 to 5 units have gone and money stays between 15 and 18. Child
            // 3, hidden while the player was inside, is shown again.
            Host.Run(0.2f);
            Send(buy, "OnTriggerExit", player);
            Host.Run(1f);
            Assert.InRange(SaveSystem.Instance.saveProgress.money, 15, 18);
            Assert.True(buy.transform.GetChild(3).gameObject.activeSelf);
        }

        [Fact]
        public void NearlyPaidSpotsSkipTheWalkDialogOthersCloseItOnExit()
        {
            // Price 5 with no money: entering never opens the walk dialog panel.
            var buy = Spot(0, 5);
            Send(buy, "OnTriggerEnter", Player());
            Host.Frame();
            Assert.False(Get<GameObject>(IEDialog.instance, "_panel").activeSelf);

            // Price 20: the panel opens on entry, and after leaving it is closed within two
            // frames.
            buy = Spot(0, 20);
            var player = Player();
            Send(buy, "OnTriggerEnter", player);
            var panel = Get<GameObject>(IEDialog.instance, "_panel");
            Assert.True(panel.activeSelf);
            Send(buy, "OnTriggerExit", player);
            Host.Frame();
            Host.Frame();
            Assert.False(panel.activeSelf);
        }

        [Fact]
        public void TutorialSpotFreezesThePlayerAndOpensTheTutorialDialog()
        {
            // Tutorial spot with 5 money and price 10. ControllerPerson is added disabled, with a
            // joystick and a background, so the test can observe what the spot changes on them.
            var buy = Spot(5, 10, isTutor: true);
            var player = Player();
            var person = player.gameObject.AddComponent<ControllerPerson>();
            person.enabled = false;
            person._fixedJoystick = Make<FloatingJoystick>();
            person._fixedJoystick.m_Background = Go("Background").AddComponent<RectTransform>();

            Send(buy, "OnTriggerEnter", player);
            Host.Frame();
            // One frame after entry, the player is stopped, the joystick is disabled and its
            // background hidden, and the queue component is enabled. The dialog shows the second
            // tutorial line. Money is still 5, so nothing was paid in that frame.
            Assert.True(person.stop);
            Assert.False(person._fixedJoystick.enabled);
            Assert.False(person._fixedJoystick.m_Background.gameObject.activeSelf);
            Assert.True(buy.GetComponent<SpaceFieldQueue>().enabled);
            Assert.Equal("tutor 1", Get<TMP_Text>(IEDialog.instance, "_text").text);
            Assert.Equal(5, SaveSystem.Instance.saveProgress.money);

            Send(buy, "OnTriggerExit", player);
            // Leaving undoes the freeze: stop goes false and the joystick is enabled again.
            Assert.False(person.stop);
            Assert.True(person._fixedJoystick.enabled);
        }

        [Fact]
        public void AnimBuySendsOneCoinPerVisitToTheMoneyArrow()
        {
            // Scene for AnimBuy: a main camera, an Inventory whose moneyArrow sits at (5, 0, 0),
            // and a Coin prefab carrying Item, which serves as the spawned coin.
            var camera = Go("Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            var arrow = Go("Money arrow");
            arrow.transform.position = new Vector3(5, 0, 0);
            Make<Inventory>(("moneyArrow", arrow));
            var coin = Host.Prefab("Coin");
            coin.AddComponent<Item>();
            var anim = Make<AnimBuy>(("moneyPrefab", coin));
            // A guest flagged IsPlayer; its collider is the one used as the player below.
            var player = MakeGuest("Player");
            player.IsPlayer = true;
            Host.Frame();

            // One stay and exit come from Player()'s collider, then two stays from the guest's. A
            // single Item after the run means all four messages together produced one coin.
            Send(anim, "OnTriggerStay", Player());
            Send(anim, "OnTriggerExit", Player());
            Send(anim, "OnTriggerStay", player.GetComponent<Collider>());
            Send(anim, "OnTriggerStay", player.GetComponent<Collider>());
            // Waits until the coin has moved off the camera's position, then gives it 1.5 s to
            // arrive exactly at the arrow's position.
            Until(() => Object.FindObjectOfType<Item>().transform.position != camera.transform.position);
            Host.Run(1.5f);
            var coins = Object.FindObjectsOfType<Item>();
            Assert.Single(coins);
            Assert.Equal(arrow.transform.position, coins[0].transform.position);

            // A new visit (exit, then stay) spawns a second coin right away while the first still
            // exists, so coins are counted per visit.
            Send(anim, "OnTriggerExit", player.GetComponent<Collider>());
            Send(anim, "OnTriggerStay", player.GetComponent<Collider>());
            Assert.Equal(2, Object.FindObjectsOfType<Item>().Length);
        }
    }
}
