/*
 * An empty component that adds nothing but its type.
 */
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class TutorText : MonoBehaviour
    {
    }
}
