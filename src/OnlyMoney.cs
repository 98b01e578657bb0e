/*
 * Holds one GameObject reference and has no behaviour.
 */
using UnityEngine;

public class OnlyMoney : MonoBehaviour
{
    public GameObject point;
}
