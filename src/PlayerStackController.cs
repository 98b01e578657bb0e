/*
 * Upgrade just stores the given level, with no range check.
 */
using UnityEngine;

public class PlayerStackController : MonoBehaviour
{
    public int level;

    public void Upgrade(int level)
    {
        this.level = level;
    }
}
