/*
 * Holds TakeMoney root and Rigidbody references, with no behaviour.
 */
using UnityEngine;

namespace UI.Game
{
    public class MoneyObject : MonoBehaviour
    {
        public TakeMoney Root;
        public Rigidbody rb;
    }
}
