/*
 * Awake keeps the newest instance statically, along with one task flag that is false until set.
 */
using UnityEngine;

namespace _Core.Scripts
{
    public class StickmanAgent : MonoBehaviour
    {
        public static StickmanAgent Instance;

        public bool isTaskAgent;

        private void Awake()
        {
            Instance = this;
        }
    }
}
