/*
 * Checks the money effects: the floating "+amount" label, the rising money-start marker and the
 * grid of money packs a TakeMoney spawns and pays out. Each test builds only the objects and
 * private fields it needs through the World helpers, then drives time with Host.Run or Host.Frame
 * before asserting. The pack tests share Packs, a 3 by 2 grid with unit spacing on X and Z and 0.5
 * between layers, so grid positions can be traced by hand.
 */
using _Core.Scripts.UI;
using Core.GeneralData;
using TMPro;
using UI.Game;
using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

namespace Tests
{
    public class MoneyFxTests : World
    {
        [Fact]
        public void ShowMoneyWritesThePlusRisesAndShrinksAway()
        {
            // The converter starts at 10, so showing 5 should print the sum 15 as "15.00" on the
            // converter's own text.
            var converterText = Make<TextMeshProUGUI>();
            var converter = converterText.gameObject.AddComponent<MoneyConverter>();
            converter.SetMoney(10);
            // The panel starts inactive so the test can prove that ShowMoney turns it on.
            var panel = Go("Panel", active: false);
            var label = Make<TextMeshProUGUI>();
            var fx = Add<MoneyUIFX>(Go("Fx"), ("textMeshProUGUI", label), ("panel", panel));

            fx.ShowMoney(5);
            Assert.Equal("+5", label.text);
            Assert.True(panel.activeSelf);
            Assert.Equal("15.00", converterText.text);
            // After 0.3 seconds the effect is expected to have risen to a local height of 3.
            Host.Run(0.3f);
            Assert.Equal(3f, fx.transform.localPosition.y, 3);
            // A further 1.3 seconds lets the effect finish shrinking to zero scale.
            Host.Run(1.3f);
            Assert.Equal(Vector3.zero, fx.transform.localScale);

            // A second ShowMoney must restart the motion from height 0, not from where the last
            // one ended.
            fx.ShowMoney(1);
            Assert.Equal(0f, fx.transform.localPosition.y, 3);
        }

        [Fact]
        public void MoneyStartRisesHoldsShrinksItsLabelAndIsDestroyed()
        {
            // The label starts at zero scale so its growth and later shrink are both visible in
            // the scale checks.
            var label = Go("Label");
            label.transform.localScale = Vector3.zero;
            // The marker is built inactive so its component sees the fields before it runs, and
            // activation then happens on the host through Host.Call.
            var start = Go("Money start", active: false);
            start.transform.position = new Vector3(0, 1, 0);
            start.transform.localScale = Vector3.zero;
            Add<MoneyStart>(start, ("_textStart", label));
            Host.Call(() => start.SetActive(true));
            // Waits for the first nonzero scale so the 0.9 second run is measured from when the
            // animation has begun.
            Until(() => start.transform.localScale != Vector3.zero);
            Host.Run(0.9f);
            // Starting at height 1, the marker should have risen by 3 to height 4 and grown to
            // full scale.
            Assert.Equal(4f, start.transform.position.y, 3);
            Assert.Equal(Vector3.one, start.transform.localScale);
            Assert.Equal(Vector3.one, label.transform.localScale);
            // One more second shrinks the label to zero and destroys the marker, which Unity's
            // overloaded equality reports as null.
            Host.Run(1f);
            Assert.Equal(Vector3.zero, label.transform.localScale);
            Assert.True(start == null);
        }

        /// <summary>
        /// Builds a TakeMoney whose pack prefab carries a Rigidbody the MoneyObject points at, with
        /// the counter placed at x 10 so positions read back from it are easy to trace.
        /// </summary>
        private static TakeMoney Packs()
        {
            var prefab = Host.Prefab("Pack");
            var body = prefab.AddComponent<Rigidbody>();
            Add<MoneyObject>(prefab, ("rb", body));
            var counter = Go("Counter");
            counter.transform.position = new Vector3(10, 0, 0);
            return Make<TakeMoney>(("objectPrefab", prefab), ("moneyTransformCounter", counter.transform), ("numberOfObjectsX", 3),
                ("numberOfObjectsZ", 2), ("objectSpacingX", 1f), ("objectSpacingZ", 1f), ("objectSpacingY", 0.5f));
        }

        [Fact]
        public void PacksFillTheGridThenStartANewLayer()
        {
            var take = Packs();
            // Three by two gives six slots; the first is the corner (-1, 0, -0.5), centred on the
            // grid.
            Assert.Equal(6, take.PosSpaces.Count);
            Assert.Equal(new Vector3(-1, 0, -0.5f), take.PosSpaces[0]);
            // Seven spawns fill all six slots and then put one pack on the next layer.
            for (int i = 0; i < 7; i++)
            {
                take.SpawnMoney();
            }

            // Slot 5 is the far corner (1, 0, 0.5); pack 6 goes back to slot 0 raised by
            // objectSpacingY to y 0.5.
            Assert.Equal(new Vector3(1, 0, 0.5f), take.moneyPacks[5].localPosition);
            Assert.Equal(new Vector3(-1, 0.5f, -0.5f), take.moneyPacks[6].localPosition);
            Assert.Same(take, take.moneyPacks[6].GetComponent<MoneyObject>().Root);
            // Each call returns the counter position plus the next slot and advances the index:
            // (10,0,0) plus (-1,0,-0.5) gives (9,0,-0.5), then plus (0,0,-0.5) gives (10,0,-0.5),
            // leaving CurrentIndex at 2.
            Assert.Equal(new Vector3(9, 0, -0.5f), take.GetCurrentPosMoney());
            Assert.Equal(new Vector3(10, 0, -0.5f), take.GetCurrentPosMoney());
            Assert.Equal(2, take.CurrentIndex);
        }

        [Fact]
        public void CollectResourcesPaysEachPack()
        {
            MoneyScene(0);
            Make<MouseDetectionSystem>();
            GeneralData.CurrentObjectCooldown = 1;
            var take = Packs();
            take.SpawnMoney();
            take.SpawnMoney();

            // One frame is run before collecting so the scene's components have started.
            Host.Frame();
            Host.Call(() => take.CollectResources());
            // Two packs together bring the balance from 0 to 60.
            Until(() => SaveSystem.Instance.saveProgress.money == 60);

            Assert.Equal(60, SaveSystem.Instance.saveProgress.money);
            // Only the spawned packs are expected to be launched; the prefab's body must keep zero
            // velocity.
            Assert.Equal(Vector3.zero, take.objectPrefab.GetComponent<MoneyObject>().rb.velocity);
            Assert.All(take.moneyPacks, p => Assert.NotEqual(Vector3.zero, p.GetComponent<MoneyObject>().rb.velocity));
        }
    }
}
