using System;
using UnityEngine;

public class PopUp : MonoBehaviour
{
    public static PopUp Instance;

    [SerializeField] private GameObject _panelMoney;
    public int price;
    public string key;
    private Action<bool> _callback;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Opens the low-money pop-up for the price; the callback is kept for the pop-up's answer.
    /// </summary>
    public void PopupForMoney(int price, string key, Action<bool> callback)
    {
        this.price = price;
        this.key = key;
        _callback = callback;
        _panelMoney.SetActive(true);
    }
}
