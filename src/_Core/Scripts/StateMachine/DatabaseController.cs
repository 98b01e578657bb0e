/*
 * Awake keeps the newest instance statically, so other code reaches its DataSaving.
 */
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class DatabaseController : MonoBehaviour
    {
        public static DatabaseController Instance;

        public DataSaving dataSaving;

        private void Awake()
        {
            Instance = this;
        }
    }
}
