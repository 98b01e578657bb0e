/*
 * Awake stores the newest instance statically, so other code reaches its AllMyParams and, through
 * that, the PlayerManager.
 */
using UnityEngine;

namespace Managers
{
    public class GameSystemController : MonoBehaviour
    {
        public static GameSystemController Instance;

        public AllMyParams allMyParams;

        private void Awake()
        {
            Instance = this;
        }
    }
}
