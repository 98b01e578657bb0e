/*
 * Serializable pair of an _image list and one more _image.
 */
using System;
using System.Collections.Generic;

namespace _Core.Scripts.StateMachine
{
    [Serializable]
    public class StickToAssemble
    {
        public List<_image> _itemsForAssambel;
        public _image _golfStickCollect;
    }
}
