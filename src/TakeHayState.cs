/*
 * A State whose StartState, EndState and PutState hooks receive a PointRoom and change nothing. It
 * also exposes a public _items list of transforms.
 */
using _Core.Scripts.StateMachine;
using System.Collections.Generic;
using UnityEngine;

public class TakeHayState : State
{
    public List<Transform> _items;
    public override void StartState(PointRoom pointRoom)
    {
        
    }
    public override void EndState(PointRoom pointRoom)
    { }
    public override void PutState(PointRoom pointRoom)
    {
        
    }
}
