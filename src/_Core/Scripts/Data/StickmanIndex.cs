/*
 * Component holding one integer index, which is 0 until set.
 */
using UnityEngine;

namespace _Core.Scripts.Data
{
    public class StickmanIndex : MonoBehaviour
    {
        public int index;
    }
}
