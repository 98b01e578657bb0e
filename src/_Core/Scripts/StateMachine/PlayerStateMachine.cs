using System.Collections.Generic;
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    /// <summary>
    /// The player's stack of room states: a pushed state starts, a popped one puts.
    /// </summary>
    public class PlayerStateMachine : MonoBehaviour
    {
        private readonly Stack<(State state, PointRoom pointRoom)> _states = new Stack<(State, PointRoom)>();

        public int Count => _states.Count;

        public void PushState(State state, PointRoom pointRoom)
        {
            _states.Push((state, pointRoom));
            state.StartState(pointRoom);
        }

        public void PopState()
        {
            if (_states.Count == 0)
            {
                return;
            }
            var (state, pointRoom) = _states.Pop();
            state.PutState(pointRoom);
            state.EndState(pointRoom);
        }
    }
}
