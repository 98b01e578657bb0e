using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class CartAnimator : MonoBehaviour
    {
        public bool isAnimatorNull;
    }
}
