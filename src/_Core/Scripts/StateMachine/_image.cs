/*
 * Holds five sprites, an in-use flag and a list of step numbers, with no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class _image : MonoBehaviour
    {
        public Sprite _sprite;
        public Sprite _blue;
        public Sprite _green;
        public Sprite _red;
        public Sprite _yellow;
        public bool _isUse;
        public List<int> _step;
    }
}
