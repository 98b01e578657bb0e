/*
 * Checks upgrades bought with money. Setting builds a config of six items whose multiplier is i +
 * 1 and cost 10 × (i + 1), linked by the next indexes 1, 2, 3, 1, 0, 2. It adds a level system at
 * 3 of 9, the player's move and stack controllers and an UpgradeSetting with the given speed
 * level. UpgradeButton reads its upgrade from UpgradeSetting and turns on only when the balance
 * covers the cost; buying pays, raises the level and updates the text.
 */
using System.Collections.Generic;
using _Core.Scripts.UI;
using TMPro;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class UpgradeTests : World
    {
        private static UpgradeSetting Setting(int levelSpeed)
        {
            var config = ScriptableObject.CreateInstance<UpgradeConfig>();
            // Item i costs 10 × (i + 1), so item 0 costs 10, item 1 costs 20 and item 3 costs 40.
            int[] next = { 1, 2, 3, 1, 0, 2 };
            for (int i = 0; i < next.Length; i++)
            {
                config.upgradeItems.Add(new UpgradeItem { valueMultiplier = i + 1, cost = 10 * (i + 1), nextUpgradeIndex = next[i] });
            }
            // Exp 3 of MaxExp 9 is what the button shows as "3/9".
            Make<LevelSystem>(("Exp", 3), ("MaxExp", 9));
            var player = Go("Player");
            player.AddComponent<MoveController>();
            Make<MonoBehavioursStore>(("Player", player), ("PlayerStackController", Make<PlayerStackController>()));
            return Make<UpgradeSetting>(("upgradeConfig", config), ("LevelSpeed", levelSpeed), ("LevelMaxSticks", 3), ("LevelMoneyForEnter", 1));
        }

        private static UpgradeButton Button(int index)
        {
            // Each button needs a Unity Button beside it, since the tests read its interactable
            // state and click it.
            var g = Go("Upgrade " + index);
            g.AddComponent<UnityEngine.UI.Button>();
            return Add<UpgradeButton>(g, ("indexUpgrade", index), ("price", Make<TextMeshProUGUI>()),
                ("toProgress", Make<TextMeshProUGUI>()), ("nameText", Make<TextMeshProUGUI>()));
        }

        [Fact]
        public void UpgradeButtonFollowsTheMoneyAndPaysForTheNextLevel()
        {
            var save = MoneyScene(0);
            var setting = Setting(1);
            var button = Button(0);
            var sticks = Button(1);
            Make<UpdateValue>(("upgradeButtons", new List<UpgradeButton> { button, sticks }));
            // After the first frame the speed button shows a price of 10 and "3/9", and
            // MoveController reports level 3.
            Host.Frame();
            var ui = button.GetComponent<UnityEngine.UI.Button>();
            Assert.Equal("10", Get<TMP_Text>(button, "price").text);
            Assert.Equal("3/9", Get<TMP_Text>(button, "toProgress").text);
            Assert.Equal(3, Object.FindObjectOfType<MoveController>().level);
            Assert.Equal(1, Object.FindObjectOfType<PlayerStackController>().level);

            // A balance of 9 is short of the cost of 10, so the button is off; one more coin turns
            // it on.
            save.ChangeMoney(9);
            Assert.False(ui.interactable);
            save.ChangeMoney(1);
            Assert.True(ui.interactable);

            // The click pays 10, raising LevelSpeed to 2, and the new price 20 leaves the button
            // off at a balance of 0.
            Host.Click(ui);

            Assert.Equal(0, save.saveProgress.money);
            Assert.Equal(2, setting.LevelSpeed);
            Assert.Equal("20", Get<TMP_Text>(button, "price").text);
            Assert.False(ui.interactable);

            ui = sticks.GetComponent<UnityEngine.UI.Button>();
            // The sticks button costs 20; buying it raises LevelMaxSticks to 4, MoveController
            // follows to level 4, and the price text is hidden.
            save.ChangeMoney(20);
            Host.Click(ui);
            Assert.Equal(4, setting.LevelMaxSticks);
            Assert.Equal(4, Object.FindObjectOfType<MoveController>().level);
            Assert.False(Get<TMP_Text>(sticks, "price").gameObject.activeSelf);
            // Once the sticks upgrade is done, even a balance of 100 is not spent and the button
            // stays off.
            save.ChangeMoney(100);
            Host.Click(ui);
            Assert.Equal(100, save.saveProgress.money);
            Assert.False(ui.interactable);
        }

        [Fact]
        public void MaxedUpgradeHidesPriceAndProgressAndStaysOff()
        {
            var save = MoneyScene(1000);
            // Speed level 0 yields no setting, so the button must stay off whatever the balance.
            var setting = Setting(0);
            var button = Button(0);
            Make<UpdateValue>(("upgradeButtons", new List<UpgradeButton> { button }));
            Host.Frame();
            // A money change makes the button refresh after the scene starts.
            save.ChangeMoney(1);

            Assert.Null(setting.GetSetting(0));
            Assert.False(button.GetComponent<UnityEngine.UI.Button>().interactable);
            Assert.False(Get<TMP_Text>(button, "price").gameObject.activeSelf);
            Assert.False(Get<TMP_Text>(button, "toProgress").gameObject.activeSelf);
            // With price and progress hidden, the name is centred.
            Assert.Equal(TextAlignmentOptions.Center, Get<TMP_Text>(button, "nameText").alignment);
        }

        [Fact]
        public void GetSettingIndexesByTheLevelsAndFollowsTheChain()
        {
            var setting = Setting(1);
            // With LevelSpeed 1, indexes 0, 1 and 3 give the items costing 10, 20 and 40.
            Assert.Equal(10, setting.GetSetting(0).cost);
            Assert.Equal(20, setting.GetSetting(1).cost);
            Assert.Equal(40, setting.GetSetting(3).cost);
            // Raising LevelMaxSticks to 4 leaves index 1 with no setting; LevelMoneyForCloth 20
            // does the same for index 3.
            setting.LevelMaxSticks = 4;
            Assert.Null(setting.GetSetting(1));
            setting.LevelMaxSticks = 3;
            setting.LevelMoneyForCloth = 20;
            Assert.Null(setting.GetSetting(3));
            // GetLevel is expected to give 1 for index 2 and 0 for index 7.
            Assert.Equal(1, setting.GetLevel(2));
            Assert.Equal(0, setting.GetLevel(7));
        }
    }
}
