/*
 * Component holding one integer level, which is 0 until set.
 */
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class Button : MonoBehaviour
    {
        public int buttonLevel;
    }
}
