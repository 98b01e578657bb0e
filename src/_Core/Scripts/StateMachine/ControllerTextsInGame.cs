/*
 * Query returns every T on this object and its active children as an array.
 */
using System.Collections.Generic;
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class ControllerTextsInGame : MonoBehaviour
    {
        public IEnumerable<T> Query<T>()
        {
            return GetComponentsInChildren<T>();
        }
    }
}
