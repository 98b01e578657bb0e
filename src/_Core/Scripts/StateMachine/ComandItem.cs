/*
 * Holds a step number, two Transforms and an open flag, with no behaviour.
 */
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class ComandItem : MonoBehaviour
    {
        public int _step;
        public Transform _image;
        public Transform _compile;
        public bool _isOpenShelf;
    }
}
