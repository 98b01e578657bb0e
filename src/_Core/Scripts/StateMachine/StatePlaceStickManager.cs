/*
 * Holds one tutor GameObject reference and has no behaviour.
 */
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class StatePlaceStickManager : MonoBehaviour
    {
        public GameObject GoldCreatorTutorObject;
    }
}
