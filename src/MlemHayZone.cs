/*
 * Holds a hay count and a PointRoom reference, with no behaviour.
 */
using UnityEngine;

public class MlemHayZone : MonoBehaviour
{
    public int countHay;
    public PointRoom _pointRef;
}
