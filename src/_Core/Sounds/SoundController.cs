/*
 * Awake keeps the newest instance statically. The component records only the name of the last
 * sound asked for and plays nothing.
 */
using UnityEngine;

namespace _Core.Sounds
{
    public class SoundController : MonoBehaviour
    {
        public static SoundController Instance;

        /// <summary>
        /// The last sound played.
        /// </summary>
        public string lastSound;

        private void Awake()
        {
            Instance = this;
        }

        public void PlayPlace()
        {
            lastSound = "Place";
        }
    }
}
