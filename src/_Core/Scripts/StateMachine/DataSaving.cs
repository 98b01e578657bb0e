/*
 * Serializable list of StickToAssemble entries, held by DatabaseController.
 */
using System;
using System.Collections.Generic;

namespace _Core.Scripts.StateMachine
{
    [Serializable]
    public class DataSaving
    {
        public List<StickToAssemble> sticksToAssemble;
    }
}
