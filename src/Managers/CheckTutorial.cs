/*
 * Awake keeps the newest instance statically. The rest are tutorial flags and price arrays set
 * from outside.
 */
using UnityEngine;

namespace Managers
{
    public class CheckTutorial : MonoBehaviour
    {
        public static CheckTutorial Instance;

        public bool IsFirstBossPlace;
        public bool IsFirstField;
        public int[] _stickMangersPrices;
        public int[] _spacePrices;

        private void Awake()
        {
            Instance = this;
        }
    }
}
