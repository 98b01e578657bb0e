/*
 * Holds two plain counters, and nothing keeps WoodCount at or below MaxCount.
 */
using UnityEngine;

public class BasketController : MonoBehaviour
{
    public int WoodCount;
    public int MaxCount;
}
