/*
 * Serializable holder of one PlayerStateMachine reference.
 */
using System;
using _Core.Scripts.StateMachine;

[Serializable]
public class PlayerModel
{
    public PlayerStateMachine StateMachine;
}
