/*
 * Guest list and state; the state starts at idle, its only value.
 */
using System.Collections.Generic;
using UnityEngine;

public class SystemCashier : MonoBehaviour
{
    public List<Guest> listGuests;
    public CashierSystemState _cashierSystemState;
}
