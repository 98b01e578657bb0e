/*
 * Awake keeps the newest instance statically; the component also has one guest count field.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;

    public int GolfGuestCount;

    private void Awake()
    {
        Instance = this;
    }
}
