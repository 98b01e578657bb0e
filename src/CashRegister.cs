/*
 * Awake stores the newest instance statically; the component also holds one Transform reference
 * for others.
 */
using UnityEngine;

public class CashRegister : MonoBehaviour
{
    public static CashRegister Instance;

    public Transform FlyCashTrm;

    private void Awake()
    {
        Instance = this;
    }
}
