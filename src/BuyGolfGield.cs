/*
 * Stores an integer price on a scene object and exposes a Buy entry point.
 */
using UnityEngine;

public class BuyGolfGield : MonoBehaviour
{
    public int price;
    public void Buy()
    {
    }
}
