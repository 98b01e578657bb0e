/*
 * Drives the lawn mower step of a room's state sequence. PutState arms it by showing the mower
 * model and clearing callbacks left on the room's TakeGolfSticksState. StartState then, once per
 * arming, queues a callback on that state's disable list. When the callback runs, the mower starts
 * walking at once if the golf sticks state has no usable cart animator, or otherwise waits on a
 * coroutine.
 */
namespace _Core.Scripts.StateMachine
{
    using System.Collections.Generic;
    using PT.Garden;
    using UnityEngine;
    using UnityEngine.Events;

    public partial class TakeLawnMovesState : State
    {
        [SerializeField] private GameObject _lawnObjectModel;
        [SerializeField] private ParticleSystem _movingTool;
        [SerializeField] private TriggerGrass _triggerGrass;
        public bool Active { get; set; }
        
        private Animator _animator;
        private TakeGolfSticksState _takeGolfSticksState;
        private PositionPainter _positionPainter;
        public List<UnityAction> actionOnChangeAnim { get; set; } = new List<UnityAction>();
        private bool _stateStarted;
        
        public bool waitTakeLawnMover;
        
        private void Start()
        {
            // The animator is taken once here, and the queued callback plays clips on it, so Start
            // must run before that callback fires.
            _animator = _lawnObjectModel.GetComponentInChildren<Animator>();
        }

        public void StartWaitLawnMover()
        {
            // Uses the same guard as StartState, so the call is ignored until the state is armed
            // and after it has started.
            if (Active == false || _stateStarted == true) return;
            waitTakeLawnMover = true;
        }
        public override void StartState(PointRoom pointRoom)
        {
            if (Active == false || _stateStarted == true) return;

            _stateStarted = true;
            // The reference cached by PutState is reused, so a lookup happens only if it is
            // missing.
            if (_takeGolfSticksState == null) _takeGolfSticksState = pointRoom.GetComponent<TakeGolfSticksState>();
            _takeGolfSticksState.actionOnDisable.Add(() =>
            {
                _animator.Play("Root");
                _positionPainter = pointRoom.triggerLapCase.gameObject.GetComponentInChildren<PositionStandSpider>().GetComponent<PositionPainter>();

                if (_takeGolfSticksState.cartAnimator == null || _takeGolfSticksState.cartAnimator.isAnimatorNull == true)
                {
                    _animator.Play("Walking Anim");
                    _triggerGrass._StartItem();
                    StartCartWalk(pointRoom);
                }
                else
                {
                    StartCoroutine(Wait());
                }
            });
        }
        
        public override void EndState(PointRoom pointRoom)
        {

        }

        public override void PutState(PointRoom pointRoom)
        {
            Active = true;
            _lawnObjectModel.SetActive(true);
            _stateStarted = false;
            _takeGolfSticksState = pointRoom.GetComponent<TakeGolfSticksState>();
            _takeGolfSticksState.actionOnDisable.Clear();
        }
    }
}
