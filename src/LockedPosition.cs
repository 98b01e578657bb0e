/*
 * IsUnlock only sets the IsUnock flag, and nothing here sets it back.
 */
using UnityEngine;

public class LockedPosition : MonoBehaviour
{
    public bool IsUnock;

    public void IsUnlock()
    {
        IsUnock = true;
    }
}
