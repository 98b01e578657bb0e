using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class CartAnimator : MonoBehaviour
    {
        public bool isAnimatorNull;

        private void Awake()
        {
            // A cart without an Animator has no animation to wait for.
            isAnimatorNull = GetComponent<Animator>() == null;
        }

        /// <summary>
        /// Animation event at the end of the cart's animation.
        /// </summary>
        private void OnAnimationEnd()
        {
            isAnimatorNull = true;
        }
    }
}
