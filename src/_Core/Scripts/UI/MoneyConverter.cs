namespace _Core.Scripts.UI
{
    using _Core.Scripts.UI.Screens;
    using TMPro;
    using UnityEngine;

    public class MoneyConverter : MonoBehaviour
    {
        private void Start()
        {
            ResourceOutput[] resourceOutputs = gameObject.GetComponentsInChildren<ResourceOutput>();
            foreach (var resourceOutput in resourceOutputs)
            {
                // If parsing fails, money stays 0, which formats as "0".
                float.TryParse(resourceOutput.GetComponent<ResourceOutput>().count.text, out float money);
                resourceOutput.count.text = MoneyConvertVoid(money);
                if (gameObject.GetComponent<Score>())
                {
                    gameObject.GetComponent<Score>().previouslyMoneyCount = -1;
                }
            }
        }

        public string MoneyConvertVoid(float money)
        {
            float decimals = 0;

            float votes = money;

            float value = votes;
            // The number of decimal places grows with the value: 0.5 gives "1", 5 gives "5.0", 50
            // gives "50.00". Values above the last threshold keep 0 decimals.
            if (value <= 1f) decimals = 0F;
            else if (value <= 9f) decimals = 1F;
            else if (value <= 99.9f) decimals = 2F;
            else if (value <= 999.9f) decimals = 3F;
            else if (value <= 9_999.9f) decimals = 4F;
            else if (value <= 9_999_999.9f) decimals = 5F;
            else if (value <= 999_999_999f) decimals = 6F;
            else if (value <= 999_999_999_999f) decimals = 7F;
            else if (value <= 999_999_999_999.9f) decimals = 8F;

            return money.ToString("F" + decimals);
        }
    }
}
