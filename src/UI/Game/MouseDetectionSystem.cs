/*
 * Awake keeps the newest instance statically, with a camera and a SystemGameFoot that are set from
 * outside.
 */
using UnityEngine;

namespace UI.Game
{
    public class MouseDetectionSystem : MonoBehaviour
    {
        public static MouseDetectionSystem Instance;

        public UnityEngine.Camera Camera;
        public SystemGameFoot _systemGameFoot;

        private void Awake()
        {
            Instance = this;
        }
    }
}
