/*
 * Holds one GameObject reference and has no behaviour.
 */
using UnityEngine;

namespace _Core.Scripts
{
    public class InviteGuestTime : MonoBehaviour
    {
        public GameObject assitentObj;
    }
}
