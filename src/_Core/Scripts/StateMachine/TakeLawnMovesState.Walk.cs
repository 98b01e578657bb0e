namespace _Core.Scripts.StateMachine
{
    using System.Collections;
    using Core.GeneralData;
    using UnityEngine;

    public partial class TakeLawnMovesState
    {
        /// <summary>
        /// The lawn mower sets off: its cutting effect runs and it becomes the current mowing state.
        /// </summary>
        private void StartCartWalk(PointRoom pointRoom)
        {
            _movingTool.gameObject.SetActive(true);
            GeneralData.CurrentLawnMovesCuttingState = this;
        }

        /// <summary>
        /// Waits for the cart's animation to end, then walks as without a cart.
        /// </summary>
        private IEnumerator Wait()
        {
            yield return new WaitWhile(() => !_takeGolfSticksState.cartAnimator.isAnimatorNull);
            _animator.Play("Walking Anim");
            _triggerGrass._StartItem();
            StartCartWalk(null);
        }
    }
}
