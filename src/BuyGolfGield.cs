using _Core.Scripts.UI;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a price only; Buy has no effect yet.
/// </summary>
public class BuyGolfGield : MonoBehaviour
{
    public int price;
    public void Buy()
    {
    }
}
