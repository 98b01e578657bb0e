/*
 * Holds the save data and one shared instance for changing the money balance. Each change plays a
 * sound, refreshes the money UI, saves the total under "SaveDataMoney" and raises changedMoney.
 */
using UnityEngine;
using System.Threading.Tasks;
using UnityEngine.Events;

public class SaveSystem : MonoBehaviour
{
    public static SaveSystem Instance;

    public SaveProgress saveProgress;

    public event UnityAction changedMoney;

    private void Awake()
    {
        Instance = this;
    }

     async void Start()
    {
        await Task.Delay(500);
    }

    public void ChangeMoney(int count)
    {
        saveProgress.money += count;
        AudioManager.Instance.PlayAudio(AudioManager.EnumAudio.CoinsPoint);
        UiManager.Instance.SetTextMoney();
        UiManager.Instance.AnimMoneyEffect();
        SaveGame.Save("SaveDataMoney",saveProgress.money);
        changedMoney?.Invoke();
    }

    /// <summary>
    /// Deducts price through ChangeMoney when the balance covers it, so callers must not charge
    /// again. For example, money 100 and price 100 passes and leaves 0. Otherwise it plays a sound
    /// and opens the money popup.
    /// </summary>
    public bool CanBuy(int price)
    {
      
        if (price <= saveProgress.money)
        {
            ChangeMoney(-price);
            return true;
        }
        else
        {
            AudioManager.Instance.PlayAudio(AudioManager.EnumAudio.NoCoins);

            PopUp.Instance.PopupForMoney(price, AdMob.AdMobICBase.Key.BanerForLowMoney.ToString(), _ => { });

            return false;
        }
    }
}
