/*
 * Coroutine that sets every object in the list active or inactive in its first step and then ends;
 * an empty list just ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public static class Arrow
    {
        public static IEnumerator ActiveState(List<GameObject> arrows, bool state)
        {
            foreach (var arrow in arrows)
            {
                arrow.SetActive(state);
            }
            yield break;
        }
    }
}
