/*
 * Holds a queue area's slots, purchase and VIP flags, reception point and table indices.
 * GetByPassPos returns a random bypass point's position.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class SpaceFieldQueue : MonoBehaviour
{
    public Transform[] space;
    public bool isBought;
    public bool isVip;
    public int _startCapacity;

    public PointRoom stickZoneReception;
    public SystemCuteGrass systemCuteGrass;
    public Transform[] bypassPoints;
    public int IndexTable;
    public int IndexTable2;
    
    
    public Vector3 GetByPassPos()
    {
        // Random.Range with int bounds excludes the upper one, so every index from 0 to Length-1
        // can be picked.
        var point =bypassPoints[Random.Range(0, bypassPoints.Length)].position;
        return point;
    }
}
