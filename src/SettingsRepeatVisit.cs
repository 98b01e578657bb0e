/*
 * Awake keeps the newest instance statically, along with a SystemCashier chosen from outside.
 */
using UnityEngine;

public class SettingsRepeatVisit : MonoBehaviour
{
    public static SettingsRepeatVisit Instance;

    public SystemCashier chooseSystemCashier;

    private void Awake()
    {
        Instance = this;
    }
}
