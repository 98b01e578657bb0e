/*
 * Holds tutorial object references reached through GetInstance. GetInstance returns whichever
 * instance woke last, or null before any has woken.
 */
using UnityEngine;

namespace _Core.Scripts.UI
{
    public class CanvasUI : MonoBehaviour
    {
        private static CanvasUI _instance;

        public GameObject tutorBankFirst;
        public GameObject tutorBankSecond;
        public GameObject tutorBank3;
        public GameObject tuto;
        public Transform tutorCin4;

        private void Awake()
        {
            _instance = this;
        }

        public static CanvasUI GetInstance()
        {
            return _instance;
        }
    }
}
