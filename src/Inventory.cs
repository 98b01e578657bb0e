/*
 * Holds one GameObject reference and has no behaviour.
 */
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public GameObject moneyArrow;
}
