/*
 * Holds a step count, a sprite and two object references, with no behaviour.
 */
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class BatteryForInventory : MonoBehaviour
    {
        public int _stepItems;
        public Sprite _camHave;
        public GameObject _footancle;
        public GameObject _cam;
    }
}
