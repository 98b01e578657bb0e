/*
 * Steps through clothing tiers bought with money. Each purchase hides the current tier object,
 * shows the next one and swaps every non-worker guest's body mesh to the matching tier. The
 * upgrade button is re-evaluated on every money change and when the zone opens. It is switched off
 * right after a purchase until the next change.
 */
using System.Collections.Generic;
using _Core.Scripts.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeCloth : MonoBehaviour
{
    [SerializeField] private GameObject[] tiers;
    [SerializeField] private List<TextMeshProUGUI> _textMeshProUguis;
    [SerializeField] private Button ButtonUpgrade;
    [SerializeField] private UpgradeClothConfig _upgradeClothConfig;
    [SerializeField] private TextMeshProUGUI _textPrice;
    [SerializeField] private GameObject[] _meshtiers;

    public int levelTier;
    public bool isLastLevel;
    public bool _isUpgrade;
    private MoneyConverter _moneyConverter;

    private void Start()
    {
        SaveSystem.Instance.changedMoney += OnChangeMoney;
    }

    private void OnChangeMoney()
    {
        var isHasGuestWithHat = Guest.guests.Find(x => !x._isWorker && x.IsHasHat);
        // Besides enough money and a tier left, the button needs the player to reach the
        // configured level, unless no non-worker guest has a hat.
        ButtonUpgrade.interactable = SaveSystem.Instance.saveProgress.money >= _upgradeClothConfig.upgradePrice
                                     && !isLastLevel &&
                                     (Singletone<PlayerController>.Instance.levelSystem.Level >= _upgradeClothConfig.level || isHasGuestWithHat == null);
    }

    /// <summary>
    /// The player's money zone opened the upgrade: the button follows the money at once.
    /// </summary>
    public void OpenZone()
    {
        OnChangeMoney();
    }

    public void SetTextCountClothAndMaxCloth(string text)
    {
        _textMeshProUguis.ForEach(x =>
        {
            x.GetComponent<MoneyConverter>().divideText = text;
        });
    }

    public void Upgrade()
    {
        if (SaveSystem.Instance.CanBuy(_upgradeClothConfig.upgradePrice))
        {
            tiers[levelTier].SetActive(false);
            levelTier++;
            // With three tiers, buying at levelTier 2 makes it 3, sets isLastLevel and leaves no
            // tier shown.
            isLastLevel = levelTier >= tiers.Length;
            ButtonUpgrade.interactable = false;
            SetText();

            if (levelTier < tiers.Length)
            {
                tiers[levelTier].SetActive(true);
            }
        }
    }

    public void SetText()
    {
        _textPrice.GetComponent<MoneyConverter>().SetMoney(_upgradeClothConfig.upgradePrice);

        Guest.guests.ForEach(x =>
        {
            if (!x._isWorker && x.IsHasHat)
            {
                x.hat.SetActive(false);
            }
        });
        
        Guest.guests.ForEach(x =>
        {
            if (!x._isWorker)
            {
                // Each non-worker guest's bodyMeshTiers needs an entry at levelTier, which equals
                // tiers.Length after the last purchase.
                x.bodyMesh = x.bodyMeshTiers[levelTier].GetComponent<SkinnedMeshRenderer>();
            }
        });
    }
}
