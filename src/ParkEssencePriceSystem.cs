/*
 * Holds a list of GameObjects set from outside and has no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParkEssencePriceSystem : MonoBehaviour
{
    public List<GameObject> AddObjects;
}
