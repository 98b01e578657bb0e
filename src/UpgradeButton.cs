/*
 * Drives one upgrade button chosen by indexUpgrade. It shows the next upgrade's price, buys the
 * upgrade when pressed and pushes the resulting levels to the player's movement and stack
 * controllers. Start disables the button and applies the saved levels. After that, CanUpgrade,
 * fired by money changes, decides whether the button can be pressed, and each purchase rewrites
 * the texts. A null setting marks the upgrade as maxed and keeps the button disabled.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeButton : MonoBehaviour
{
    [SerializeField] private int indexUpgrade;
    [SerializeField] private TextMeshProUGUI price;
    [SerializeField] private TextMeshProUGUI toProgress;
    [SerializeField] private TextMeshProUGUI level;
    [SerializeField] private TextMeshProUGUI nameText;
    private Button _button;
    /// <summary>
    /// Set once GetSetting returns null and never cleared here, so CanUpgrade keeps the button off
    /// from then on.
    /// </summary>
    private bool _max;

    private void Start()
    {
        _button = GetComponent<Button>();
        _button.interactable = false;
        LoadSave();
    }

    private void LoadSave()
    {
        UpdateText();

        // Index 0 feeds two controllers: the move controller gets the level of setting 1 and the
        // stack controller gets the level of setting 2.
        if (indexUpgrade == 0)
        {
            Singletone<MonoBehavioursStore>.Instance.Player.GetComponent<MoveController>()
                .Upgrade(UpgradeSetting.Instance.GetLevel(indexUpgrade+1));
            Singletone<MonoBehavioursStore>.Instance.PlayerStackController.Upgrade(UpgradeSetting.Instance
                .GetLevel(indexUpgrade+2));
        }
        
        if (indexUpgrade == 1)
        {
            Singletone<MonoBehavioursStore>.Instance.Player.GetComponent<MoveController>()
                .Upgrade(UpgradeSetting.Instance.GetLevel(indexUpgrade));
        }
        
        if (indexUpgrade == 2)
        {
            Singletone<MonoBehavioursStore>.Instance.PlayerStackController.Upgrade(UpgradeSetting.Instance.GetLevel(indexUpgrade));
        }
    }

    public void UpdateText()
    {
        UpgradeItem item = UpgradeSetting.Instance.GetSetting(indexUpgrade);
        if (item == null)
        {
            _button.interactable = false;
            _max = true;
            price.gameObject.SetActive(false);
            toProgress.gameObject.SetActive(false);
            nameText.alignment = TextAlignmentOptions.Center;
            return;
        }

        // UpdateText runs after every purchase, so removing the listener first keeps exactly one
        // Upgrade listener on the button.
        _button.onClick.RemoveListener(Upgrade);
        _button.onClick.AddListener(Upgrade);

        price.text = item.cost.ToString();
        LevelSystem levelSystem = Singletone<LevelSystem>.Instance;
        // Shows the level system's experience, such as "40/100", not this upgrade's level.
        toProgress.text = levelSystem.Exp.ToString() + "/" + levelSystem.MaxExp;
    }

    public void SubscribeToChangedMoney()
    {
        SaveSystem.Instance.changedMoney += CanUpgrade;
    }

    public void Upgrade()
    {
        // The price is read back from the label written by UpdateText, so that text must stay a
        // plain integer.
        if (SaveSystem.Instance.CanBuy(Int32.Parse(price.text)))
        {
            UpgradeSetting.Instance.Upgrade(indexUpgrade);
            
            if (indexUpgrade == 0)
            {
                Singletone<MonoBehavioursStore>.Instance.Player.GetComponent<MoveController>()
                    .Upgrade(UpgradeSetting.Instance.GetLevel(indexUpgrade+1));
                Singletone<MonoBehavioursStore>.Instance.PlayerStackController.Upgrade(UpgradeSetting.Instance
                    .GetLevel(indexUpgrade+2));
            }
        
            if (indexUpgrade == 1)
            {
                Singletone<MonoBehavioursStore>.Instance.Player.GetComponent<MoveController>()
                    .Upgrade(UpgradeSetting.Instance.GetLevel(indexUpgrade));
            }
        
            if (indexUpgrade == 2)
            {
                Singletone<MonoBehavioursStore>.Instance.PlayerStackController.Upgrade(UpgradeSetting.Instance.GetLevel(indexUpgrade));
            }
            UpdateText();
        }
    }

    public void CanUpgrade()
    {
        _button.interactable = !_max && Int32.Parse(price.text) <= SaveSystem.Instance.saveProgress.money;
    }
}
