using System;
using _Core.Scripts.UI;
using Core.GeneralData;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class MoneyUIFX : MonoBehaviour, IDisposable
{
    [SerializeField]
    private TextMeshProUGUI textMeshProUGUI;

    [SerializeField]
    private GameObject panel;
    private MoneyConverter _moneyConverter;
    private Vector3 _vector3;
    private Sequence _sequence;
    private readonly int _countMoney;

    public MoneyUIFX()
    {
    }

    /// <summary>
    /// A reward of countMoney taken from res; it is paid when the reward is disposed.
    /// </summary>
    public MoneyUIFX(Camera camera, int size, int countMoney, Transform res, RewardType type)
    {
        _countMoney = countMoney;
    }

    public void Dispose()
    {
        SaveSystem.Instance.ChangeMoney(_countMoney);
    }
    
    
    private void Awake()
    {
        _moneyConverter = MoneyConverter.Instance;
        _vector3 = transform.localPosition;
    }

    /// <summary>
    /// Restores the start position each call, so repeated pop-ups begin at the same spot instead of
    /// stacking 3 units higher.
    /// </summary>
    public void ShowMoney(int countmoney)
    {
        transform.localPosition = _vector3;
        textMeshProUGUI.text = "+" + countmoney;
        panel.SetActive(true);
        OnMoneyEarn();
        _moneyConverter.SetMoneyAnim(countmoney);
    }

    /// <summary>
    /// Kills the previous pop-up's sequence, then rises 3 local units in 0.25 s while scaling up in
    /// 0.15 s, holds 1 s, then shrinks to zero; the object stays active for reuse.
    /// </summary>
    private async void OnMoneyEarn()
    {
        var pos = transform.localPosition;
        _sequence?.Kill();
        _sequence = DOTween.Sequence();
        _sequence.Append(transform.DOLocalMoveY(pos.y + 3f, 0.25f))
            .Join(transform.DOScale(Vector3.one, 0.15f))
            .AppendInterval(1)
            .Append(transform.DOScale(Vector3.zero, 0.2f));
    }
}
