/*
 * Holds the scene's UI manager in a static Instance, which is set in Awake so a later Awake
 * replaces it. It refreshes the capacity and money texts and shows or hides the upgrade window on
 * request.
 */
using _Core.Scripts.UI;
using TMPro;
using UnityEngine;

public class UiManager : MonoBehaviour
{
    public static UiManager Instance;

    [SerializeField] private TextMeshProUGUI _textCapacity;
    [SerializeField] private TextMeshProUGUI _textMoney;
    [SerializeField] private GameObject upgradeWin;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
    }

    public void SetTextCapacity()
    {
        // Shows carried count over the limit: a WoodCount of 3 and a MaxCount of 10 give "3/10".
        _textCapacity.text = Singletone<BasketController>.Instance.WoodCount + "/"
                             + Singletone<BasketController>.Instance.MaxCount;
    }

    public void SetTextMoney()
    {
        _textMoney.GetComponent<MoneyConverter>().SetMoney(SaveSystem.Instance.saveProgress.money);
    }

    public void AnimMoneyEffect()
    {
        _textMoney.GetComponent<MoneyConverter>().AddMoney();
    }

    public void ActiveUpgradeWindow()
    {
        upgradeWin.SetActive(true);
    }
    public void DeactiveUpgradeWindow()
    {
        upgradeWin.SetActive(false);
    }
}
