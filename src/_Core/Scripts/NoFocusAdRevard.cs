/*
 * Toggles one serialized object on and off. Awake stores the newest instance in the static field
 * so that other code can call ChangeGo.
 */
using UnityEngine;

namespace _Core.Scripts
{
    public class NoFocusAdRevard : MonoBehaviour
    {
        public static NoFocusAdRevard instance;

        [SerializeField] private GameObject _go;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Switches its object on or off.
        /// </summary>
        public void ChangeGo()
        {
            _go.SetActive(!_go.activeSelf);
        }
    }
}
