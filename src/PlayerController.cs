/*
 * Holds a LevelSystem and the active PointRoom, with no behaviour.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public LevelSystem levelSystem;
    public PointRoom activePointRoom;
}
