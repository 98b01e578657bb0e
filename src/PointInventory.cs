/*
 * Holds a Transform list set from outside and has no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointInventory : MonoBehaviour
{
    public List<Transform> _inventoryGolfStick;
}
