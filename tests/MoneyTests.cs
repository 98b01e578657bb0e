/*
 * Checks the money store: ChangeMoney updates the balance, the money text, the saved value and the
 * sound and raises changedMoney once, while CanBuy deducts a price only when the balance covers
 * it. MoneyScene builds the save system with a starting balance.
 */
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class MoneyTests : World
    {
        [Fact]
        public void ChangeMoneyShowsSavesAndRaisesTheEvent()
        {
            var save = MoneyScene(0);
            int raised = 0;
            save.changedMoney += () => raised++;

            save.ChangeMoney(50);

            Assert.Equal(50, save.saveProgress.money);
            Assert.Equal("50.00", MoneyText);
            // The new balance must be written under the "SaveDataMoney" key, not just held in
            // memory.
            Assert.Equal(50, SaveGame.Load<int>("SaveDataMoney"));
            Assert.Equal("CoinsPoint", AudioManager.Instance.lastSound);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void CanBuyTakesThePriceOnlyWhenTheBalanceCoversIt()
        {
            var save = MoneyScene(50);

            // Buying 30 out of 50 succeeds and leaves 20.
            Assert.True(save.CanBuy(30));
            Assert.Equal(20, save.saveProgress.money);

            // A price above the balance is refused without touching the balance, plays the
            // no-coins sound and opens the popup with that price.
            Assert.False(save.CanBuy(100));
            Assert.Equal(20, save.saveProgress.money);
            Assert.Equal("NoCoins", AudioManager.Instance.lastSound);
            Assert.Equal(100, PopUp.Instance.price);
            Assert.True(Get<UnityEngine.GameObject>(PopUp.Instance, "_panelMoney").activeSelf);

            // A price equal to the balance is allowed and empties it to 0.
            Assert.True(save.CanBuy(20));
            Assert.Equal(0, save.saveProgress.money);
        }
    }
}
