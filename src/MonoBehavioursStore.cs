/*
 * Holds a player object and a stack controller reference for others to read.
 */
using UnityEngine;

public class MonoBehavioursStore : MonoBehaviour
{
    public GameObject Player;
    public PlayerStackController PlayerStackController;
}
