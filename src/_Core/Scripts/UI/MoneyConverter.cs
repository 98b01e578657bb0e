namespace _Core.Scripts.UI
{
    using _Core.Scripts.UI.Screens;
    using DG.Tweening;
    using TMPro;
    using UnityEngine;

    public class MoneyConverter : MonoBehaviour
    {
        public static MoneyConverter Instance;

        /// <summary>
        /// Written after the number, as in "5/10" with "/10".
        /// </summary>
        public string divideText;
        private int _money;

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            ResourceOutput[] resourceOutputs = gameObject.GetComponentsInChildren<ResourceOutput>();
            foreach (var resourceOutput in resourceOutputs)
            {
                // If parsing fails, money stays 0, which formats as "0".
                float.TryParse(resourceOutput.GetComponent<ResourceOutput>().count.text, out float money);
                resourceOutput.count.text = ConvertMoney(money);
                if (gameObject.GetComponent<Score>())
                {
                    gameObject.GetComponent<Score>().previouslyMoneyCount = -1;
                }
            }
        }

        public string ConvertMoney(float money)
        {
            float decimals = 0;

            // The number of decimal places grows with the value: 0.5 gives "1", 5 gives "5.0", 50
            // gives "50.00". Values above the last threshold keep 0 decimals.
            if (money <= 1f) decimals = 0F;
            else if (money <= 9f) decimals = 1F;
            else if (money <= 99.9f) decimals = 2F;
            else if (money <= 999.9f) decimals = 3F;
            else if (money <= 9_999.9f) decimals = 4F;
            else if (money <= 9_999_999.9f) decimals = 5F;
            else if (money <= 999_999_999f) decimals = 6F;
            else if (money <= 999_999_999_999f) decimals = 7F;
            else if (money <= 999_999_999_999.9f) decimals = 8F;

            // Halves round away from zero, as the engine's runtime formats them.
            return System.Math.Round(money, (int)decimals, System.MidpointRounding.AwayFromZero).ToString("F" + decimals);
        }

        public void SetMoney(int money)
        {
            _money = money;
            GetComponent<TMP_Text>().text = ConvertMoney(money) + divideText;
        }

        /// <summary>
        /// Adds count to the shown sum with a pop of the text.
        /// </summary>
        public void SetMoneyAnim(int count)
        {
            SetMoney(_money + count);
            AddMoney();
        }

        /// <summary>
        /// The pop of the text that marks money coming in.
        /// </summary>
        public void AddMoney()
        {
            transform.DOKill();
            transform.localScale = Vector3.one;
            transform.DOScale(1.2f, 0.1f).OnComplete(() => transform.DOScale(1f, 0.1f));
        }

        /// <summary>
        /// Takes one unit from the player's money.
        /// </summary>
        public void MinusMoney()
        {
            SaveSystem.Instance.ChangeMoney(-1);
        }
    }
}
