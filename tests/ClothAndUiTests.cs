/*
 * Tests the clothing upgrade and the money UI around it: UpgradeCloth's price, tiers and button
 * state, ShowPrice's zone trigger, UiManager's texts and window, and MoneyConverter's number
 * format. Cloth builds one scene with a level system, a config priced at 40 for level 2, and a
 * guest with a hat and three body tiers. It also adds an UpgradeCloth wired to a button whose
 * click calls Upgrade. The tests change money through SaveSystem and then read
 * button.interactable, texts and active flags, using exact expected strings that pin down the
 * formatting.
 */
using _Core.Scripts.UI;
using _Core.Scripts.UI.Screens;
using TMPro;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class ClothAndUiTests : World
    {
        /// <summary>
        /// Builds the upgrade scene for the given money and player level. The config asks for level
        /// 2 and 40 money, and the second of the two tiers starts inactive.
        /// </summary>
        private static (UpgradeCloth cloth, UnityEngine.UI.Button button, Guest guest) Cloth(int money, int level)
        {
            MoneyScene(money);
            Make<PlayerController>(("levelSystem", Make<LevelSystem>(("Level", level))));
            var config = ScriptableObject.CreateInstance<UpgradeClothConfig>();
            config.upgradePrice = 40;
            config.level = 2;
            var guest = MakeGuest();
            guest.IsHasHat = true;
            guest.hat = Go("Hat", guest.transform);
            guest.bodyMeshTiers = new[] { Go("Body 0"), Go("Body 1"), Go("Body 2") };
            foreach (var body in guest.bodyMeshTiers)
            {
                body.AddComponent<SkinnedMeshRenderer>();
            }
            var button = Make<UnityEngine.UI.Button>();
            var price = Make<TextMeshProUGUI>();
            price.gameObject.AddComponent<MoneyConverter>();
            var cloth = Make<UpgradeCloth>(("tiers", new[] { Go("Tier 0"), Go("Tier 1", active: false) }),
                ("ButtonUpgrade", button), ("_upgradeClothConfig", config), ("_textPrice", price));
            button.onClick.AddListener(cloth.Upgrade);
            Host.Frame();
            return (cloth, button, guest);
        }

        [Fact]
        public void UpgradePaysAndDressesTheGuestsInTheNextTier()
        {
            // Money 100 and level 2, with a hatted guest. A zero money change is made before the
            // button is checked, and the button is then interactable.
            var (cloth, button, guest) = Cloth(100, 2);
            SaveSystem.Instance.ChangeMoney(0);
            Assert.True(button.interactable);

            Host.Click(button);

            // One click takes 40 (100 - 40 = 60), switches tier 0 off and tier 1 on, hides the
            // hat, and makes the guest use the second body's renderer. The button then turns off
            // even though 60 still covers 40.
            Assert.Equal(60, SaveSystem.Instance.saveProgress.money);
            var tiers = Get<GameObject[]>(cloth, "tiers");
            Assert.False(tiers[0].activeSelf);
            Assert.True(tiers[1].activeSelf);
            Assert.False(guest.hat.activeSelf);
            Assert.Same(guest.bodyMeshTiers[1].GetComponent<SkinnedMeshRenderer>(), guest.bodyMesh);
            Assert.Equal("40.00", Get<TMP_Text>(cloth, "_textPrice").text);
            Assert.False(button.interactable);

            // The final 120 = 60 + 100 - 40, so the click before the top-up charged nothing and
            // the click after it charged once.
            SaveSystem.Instance.ChangeMoney(0);
            Host.Click(button);
            SaveSystem.Instance.ChangeMoney(100);
            Host.Click(button);
            Assert.Equal(120, SaveSystem.Instance.saveProgress.money);
            Assert.False(button.interactable);
        }

        [Fact]
        public void ClothButtonNeedsMoneyNotLastLevelAndTheLevelWhileGuestsWearHats()
        {
            // Level 1 is below the config's level 2 and the guest wears a hat, so the button is
            // off. With the hat removed, OpenZone turns it on.
            var (cloth, button, guest) = Cloth(100, 1);
            SaveSystem.Instance.ChangeMoney(0);
            Assert.False(button.interactable);
            guest.IsHasHat = false;
            cloth.OpenZone();
            Assert.True(button.interactable);
            // Dropping money from 100 to 39, one under the price of 40, turns the button off.
            // Setting isLastLevel keeps it off even with 100 again.
            SaveSystem.Instance.ChangeMoney(-61);
            Assert.False(button.interactable);
            SaveSystem.Instance.ChangeMoney(61);
            cloth.isLastLevel = true;
            SaveSystem.Instance.ChangeMoney(0);
            Assert.False(button.interactable);
        }

        [Fact]
        public void ShowPriceOpensTheZoneWhileThePlayersMoneyZoneIsInside()
        {
            // Entry of the Player("PlayerZoneMoney") collider shows the price object and opens the
            // zone, so the hatless guest's button becomes interactable. Exit hides the object
            // again.
            var (cloth, button, guest) = Cloth(100, 1);
            guest.IsHasHat = false;
            var shown = Go("Price", active: false);
            var show = Add<ShowPrice>(Go("Zone", cloth.transform), ("objectActive", shown));
            Host.Frame();
            Send(show, "OnTriggerEnter", Player("PlayerZoneMoney"));
            Assert.True(shown.activeSelf);
            Assert.True(button.interactable);
            Send(show, "OnTriggerExit", Player("PlayerZoneMoney"));
            Assert.False(shown.activeSelf);
        }

        [Fact]
        public void ClothCountTextsTakeTheDivideText()
        {
            // With "/10" as the divide text, a converter set to 5 makes the count text read
            // "5.0/10".
            var (cloth, _, _) = Cloth(0, 1);
            var text = Make<TextMeshProUGUI>();
            var converter = text.gameObject.AddComponent<MoneyConverter>();
            Host.Set(cloth, "_textMeshProUguis", new System.Collections.Generic.List<TextMeshProUGUI> { text });
            cloth.SetTextCountClothAndMaxCloth("/10");
            converter.SetMoney(5);
            Assert.Equal("5.0/10", text.text);
        }

        [Fact]
        public void UiManagerShowsCapacityMoneyAndTheUpgradeWindow()
        {
            // Capacity shows WoodCount/MaxCount as "3/10", money 1234 shows as "1234.0000", and
            // the upgrade window follows the activate and deactivate calls.
            MoneyScene(1234);
            var capacity = Make<TextMeshProUGUI>();
            var window = Go("Upgrade window", active: false);
            Make<BasketController>(("WoodCount", 3), ("MaxCount", 10));
            var ui = UiManager.Instance;
            Host.Set(ui, "_textCapacity", capacity);
            Host.Set(ui, "upgradeWin", window);

            ui.SetTextCapacity();
            ui.SetTextMoney();
            ui.ActiveUpgradeWindow();

            Assert.Equal("3/10", capacity.text);
            Assert.Equal("1234.0000", MoneyText);
            Assert.True(window.activeSelf);
            ui.DeactiveUpgradeWindow();
            Assert.False(window.activeSelf);
        }

        [Fact]
        public void MoneyConverterReformatsEveryCountUnderItAtStart()
        {
            // The frame's Start reformats each ResourceOutput count under the converter. "0.5"
            // becomes "1", "5" becomes "5.0", "50" becomes "50.00", and non-numeric text becomes
            // "0". ConvertMoney(100000) gives five decimals.
            var converter = Make<MoneyConverter>();
            var counts = new[] { "0.5", "5", "50", "abc" };
            foreach (var count in counts)
            {
                var text = Make<TextMeshProUGUI>();
                text.text = count;
                Add<ResourceOutput>(Go("Output", converter.transform), ("count", text));
            }
            Host.Frame();
            var outputs = converter.GetComponentsInChildren<ResourceOutput>();
            Assert.Equal(new[] { "1", "5.0", "50.00", "0" }, System.Array.ConvertAll(outputs, o => o.count.text));
            Assert.Equal("100000.00000", converter.ConvertMoney(100000));
        }
    }
}
