/*
 * Serializable flag holder, false until set.
 */
using System;

namespace _Core.Scripts.StateMachine
{
    [Serializable]
    public class Status
    {
        public bool _completeAllComands;
    }
}
