/*
 * Runs the golf-stick room as a State. Start caches components and collects the shelf's
 * SpaceForItem list. StartState starts Take, which on each timed tick takes the next shelf item,
 * from last to first, into a room image slot while that item's tutorial marker is hidden. When the
 * marker is showing, Take shows a tutorial marker and arrows instead; once no items are left, it
 * sets isEmpty and enables the guest trigger. PutState starts Put, which walks the items from
 * first to last, moves each into its command items, and fills saved golf-club parts and DataBase
 * tutorial flags along the way. ClonePrefabStick places spawned sticks on the room's next
 * destination slot.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace _Core.Scripts.StateMachine
{
    public class TakeGolfSticksState : State
    {
        /// <summary>
        /// The number of seconds Take waits at the start of every tick.
        /// </summary>
        public float delayTakeGolSticks;
        
        [SerializeField] private GameObject tutorStartText;
        [SerializeField] private GameObject startTriggerInviteGuest;
        
        /// <summary>
        /// Invoked when Take runs out of items, but only if this object has a PlayerController and
        /// the start text was hidden when Take began.
        /// </summary>
        public UnityAction OnWaitStopPlayer;

        /// <summary>
        /// Becomes true once Take finds no items left.
        /// </summary>
        [HideInInspector] public bool isEmpty;
        
        [HideInInspector] public Animator _animator;
        [SerializeField] private PointRoom _pointRoom;
        [SerializeField] private GameObject _prefabGolfStick;
        /// <summary>
        /// Built from the shelf in Start. The list order sets the take order (last first) and the
        /// put order (first first).
        /// </summary>
        [HideInInspector] public List<SpaceForItem> _items;

        private MaxFx _maxFx;
        private ControllerPerson _controllerPerson;
        [SerializeField] private MainGameInfo _mainGameInfo;
        /// <summary>
        /// OnDisable calls each registered callback once, in list order.
        /// </summary>
        public List<UnityAction> actionOnDisable = new List<UnityAction>();
        public CartAnimator cartAnimator;
        public PlayerStateMachine StateMachine;

        /// <summary>
        /// Records whether tutorStartText was hidden when Take started.
        /// </summary>
        private bool _wasTutorText;
        /// <summary>
        /// Index of the next item to take. It counts down from the last index, and -1 means every
        /// item has been taken.
        /// </summary>
        private int _countForRemoveItems;
        private bool _stopPut;
        /// <summary>
        /// True after Take has taken an item, and false again when Take stops for a tutorial
        /// marker. Put passes it to MoveItem for single-command items.
        /// </summary>
        private bool _isTake;
        private bool _wasBlock;
        
        private void Start()
        {
            _isTake = false;
            _wasBlock = false;
            isEmpty = false;
            _wasTutorText = false;
            // Take enables the MaxFx while it waits and disables it after each take. PutState also
            // turns it off.
            _maxFx = GetComponentInChildren<MaxFx>();
            _controllerPerson = GetComponent<ControllerPerson>();
            _animator = GetComponent<Animator>();
            _items = _pointRoom._shelf.GetComponentsInChildren<SpaceForItem>().ToList();
            
            // The guest trigger stays hidden until Take empties the shelf.
            startTriggerInviteGuest.SetActive(false);
        }

        private void OnDisable()
        {
            actionOnDisable.ForEach(x => x());
        }

        private IEnumerator Take()
        {
            if (!tutorStartText.activeInHierarchy)
            {
                _wasTutorText = true;
            }
            
            _animator.SetBool("OnTakeIdle", false);
            _pointRoom.OnTakeGoOff();
            _countForRemoveItems = _items.Count - 1;
            
            // Runs buttonLevel + 1 ticks, read from the last item's Button, so _items must be
            // non-empty. For example, buttonLevel 2 gives three ticks: with four items only three
            // are taken, and with two items the third tick goes to the else branch with the index
            // at -1.
            for (int i = 0; i <= _items[^1].GetComponent<Button>().buttonLevel; i++)
            {
                _maxFx.enabled = true;

                yield return new WaitForSeconds(delayTakeGolSticks);

                // Takes an item only while one remains and its tutorial marker is hidden.
                if (_countForRemoveItems != -1 && !_items[_countForRemoveItems].tutorItem.activeInHierarchy)
                {
                    _items[_countForRemoveItems]._isBlocking = true;
                    _isTake = true;
                    
                    _mainGameInfo.AddGameInfoOnAfterStep(TaskInGameType.StickGolfs);
                    _items[_countForRemoveItems].IsBuyItem();

                    _items[_countForRemoveItems]._image.gameObject.SetActive(true);
                    // Item k moves to _pointRoom._images[k], mirroring the index pairing used when
                    // taking.
                    _items[_countForRemoveItems].MoveItem(_pointRoom._images[_countForRemoveItems],
                        this, _items[_countForRemoveItems]._image.gameObject, true);

                    _maxFx.enabled = false;
                    
                    // Adds half a second on top of the tick delay before the index moves down.
                    yield return new WaitForSeconds(0.5f); 
                    
                    _countForRemoveItems--;
                }
                else
                {
                    // Reached on every remaining tick once all items are taken, so the steps below
                    // can repeat.
                    if (_countForRemoveItems == -1)
                    {
                        if (tutorStartText.activeInHierarchy)
                        {
                            tutorStartText.SetActive(false);
                        }

                        if (gameObject.GetComponent<PlayerController>() &&
                            _wasTutorText)
                        {
                            // With no subscribers the null-conditional call does nothing.
                            OnWaitStopPlayer?.Invoke();
                        }

                        isEmpty = true;

                        startTriggerInviteGuest.SetActive(true);
                    }
                    else
                    {
                        // Reached when the current item's tutorial marker is showing. The take
                        // pauses and the guest trigger is hidden until a later tick finds the
                        // marker hidden.
                        _isTake = false;
                        startTriggerInviteGuest.SetActive(false);

                        int firstIndex = 0;
                        // The DataBase is found under the DatabaseController singleton. Setting
                        // _isTutor marks that a tutorial prompt is active.
                        var databaseGo = DatabaseController.Instance.gameObject.GetComponentInChildren<DataBase>();
                        databaseGo._isTutor = true;

                        if (!tutorStartText.activeInHierarchy)
                        {
                            // Finds the current command's inactive tutorial text and uses its name
                            // to pick which item's marker to show.
                            var tutor = databaseGo._textInGame.Find(x => x.name == _mainGameInfo.GetComandName() &&
                                                                         !x.activeInHierarchy);

                            if (tutor != null)
                            {
                                // Stays at index 0 when no item's tutorItem name matches.
                                firstIndex = System.Math.Max(0, _items.FindIndex(x => x.tutorItem.name == tutor.name));
                            }
                        }

                        if (!_items[firstIndex].tutorItem.activeInHierarchy)
                        {
                            _items[firstIndex].tutorItem.SetActive(true);
                        }

                        // Starts Arrow.ActiveState over the room's arrows with false as a separate
                        // coroutine.
                        StartCoroutine(Arrow.ActiveState(_pointRoom._arrows, false));

                        if (tutorStartText.activeInHierarchy)
                        {
                            tutorStartText.SetActive(false);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Spawns a stick under the armchair parent at zero scale. It tweens the stick to the
        /// transform at _countGolfSticks over 0.3 s and to 0.28 scale over 0.5 s, then advances the
        /// counter. The first call uses slot 0 and the next uses slot 1. Nothing bounds the counter
        /// against the slot list's length.
        /// </summary>
        public Transform ClonePrefabStick()
        {
            var prefab = Instantiate(_prefabGolfStick);

            prefab.transform.SetParent(_pointRoom._parentOneArmchair.transform);
            prefab.transform.localScale = Vector3.zero;
            prefab.transform.DOLocalMove(_pointRoom._destinationGolfSticks[_pointRoom._countGolfSticks].localPosition,
                0.3f);
            prefab.transform.DOLocalRotate(_pointRoom._destinationGolfSticks[_pointRoom._countGolfSticks].rotation.eulerAngles,
                0.3f);
            prefab.transform.DOScale(new Vector3(0.28f, 0.28f, 0.28f), 0.5f);
                    
            _pointRoom._countGolfSticks += 1;

            return prefab.transform;
        }
        
        private IEnumerator Put()
        {
            // Fetched once and shared by every item and by both local helpers.
            var databaseGo = DatabaseController.Instance.gameObject.GetComponentInChildren<DataBase>();

            for (int i = 0; i < _items.Count; i++)
            {

                InputController.StopCheckClick();

                // Each item is blocked while it is put. Only the moved-item path clears the block
                // again.
                _items[i]._isBlocking = true;

                // Unity's object check fails for a destroyed item, and a showing tutorial marker
                // also sends the item to the tutorial branch below.
                if (_items[i] && !_items[i].tutorItem.activeInHierarchy)
                {
                    // Marks the item as used, removes it from the pool, and drops its tutorial
                    // marker from the arrow list before the arrows are refreshed.
                    _items[i]._isUse = true;
                    _pointRoom._poolItems.Remove(_items[i]);
                    _ = _pointRoom._arrows.RemoveAll(x => x == _items[i].tutorItem);
                    StartCoroutine(Arrow.ActiveState(_pointRoom._arrows, false));

                    // Clears _isTutor only when exactly one used item carries a tutorial marker
                    // named like the current inactive tutorial text.
                    void DatabaseIsTutorFalse()
                    {
                        var tutor = databaseGo._textInGame.Find(x => x.name == _mainGameInfo.GetComandName() &&
                                                                     !x.activeInHierarchy);

                        if (tutor && _items.Count(y => y.tutorItem && y.tutorItem.name == tutor.name && y._isUse) == 1)
                        {
                            databaseGo._isTutor = false;
                        }
                    }

                    // Assigned only inside DatabaseControllerGet, and only when at least one part
                    // is used.
                    _image golfSticksImage;
                    
                    // indexParent selects the colour: 0 is blue, 1 green, 2 red, 3 yellow. It
                    // comes from the position of the "Green Stick" parent among the command items;
                    // when none is found the index is -1 and there is no club to assemble.
                    void DatabaseControllerGet(int indexParent)
                    {
                        if (indexParent < 0)
                        {
                            return;
                        }

                        // Reads the saved parts list for that colour, so indexParent must be
                        // within sticksToAssemble.
                        var getList = DatabaseController.Instance.dataSaving.sticksToAssemble[indexParent]._itemsForAssambel
                            .ToList();

                        if (getList.Count(x => x._isUse) > 0)
                        {
                            golfSticksImage =
                                DatabaseController.Instance.dataSaving.sticksToAssemble[indexParent]._golfStickCollect;
                            var getListFindItems = getList.FindAll(x => x._isUse);
                            for (int i = 0; i < getListFindItems.Count; i++)
                            {
                                // Find returns the first part with the same sprite, which can be
                                // an earlier part sharing that sprite rather than the used one.
                                _image getItem = getList.Find(x => x._sprite == getListFindItems[i]._sprite);


                                if (getListFindItems[i]._sprite == getItem._sprite)
                                {
                                    // Copies only the colour field that matches indexParent. Any
                                    // other index copies nothing.
                                    switch (indexParent)
                                    {
                                        case 0:
                                        {
                                            golfSticksImage._blue = getItem._blue;
                                            break;
                                        }

                                        case 1:
                                        {
                                            golfSticksImage._green = getItem._green;
                                            break;
                                        }

                                        case 2:
                                        {
                                            golfSticksImage._red = getItem._red;
                                            break;
                                        }

                                        case 3:
                                        {
                                            golfSticksImage._yellow = getItem._yellow;
                                            break;
                                        }
                                    }
                                }

                                // Shows the assembled club once the number of used parts equals
                                // the length of getItem._step. For example, three used parts
                                // against a three-entry _step list.
                                if (getListFindItems.Count(x => x._isUse) == getItem._step.Count)
                                {
                                    golfSticksImage.gameObject.SetActive(true);
                                }
                            }
                        }
                    }

                    _items[i].transform.SetParent(transform);
                    _items[i].IsBuyItem();

                    // A single command item: the item is sent to that entry's image and then to
                    // its compile transform, after which club assembly is checked.
                    if (_items[i]._comandItems.Count == 1)
                    {
                        _items[i].MoveItem(destination: _items[i]._comandItems[0]._image, this,
                                _items[i]._comandItems[0]._image.gameObject, false);

                        _items[i].MoveItem(destination: _items[i]._comandItems[0]._compile, this,
                            _items[i]._comandItems[0].gameObject, _isTake);

                        // Uses the position of the compile parent named "Green Stick" as the
                        // colour index. With one entry the index is 0 or -1.
                        var parentItems = _items[i]._comandItems.Select(x => x._compile.parent).ToList();

                        int index = parentItems.FindIndex(x => x.name == "Green Stick");

                        DatabaseControllerGet(index);
                    }
                    else
                    {
                        // Several command items: every entry before the last is shown and sent
                        // through MoveItemIE to the song destination, and the last is sent to its
                        // compile transform.
                        for (int j = 0; j < _items[i]._comandItems.Count; j++)
                        {
                            var item = _items[i]._comandItems;
                            int count = j;
                            int max = item.Count - 1;

                            switch (count)
                            {
                                case 0 when max > 0:
                                    item[count]._image.gameObject.SetActive(true);
                                    // Only the first entry of a multi-entry list gets _isOpenShelf
                                    // set.
                                    item[count]._isOpenShelf = true;
                                    
                                    _pointRoom.MoveItemIE(_pointRoom._songDestinationGolFItems, item[count],
                                        item[count]._image.gameObject, transform.position);

                                    break;

                                case 0:
                                    _items[i].MoveItem(_items[i]._comandItems[0]._compile, this,
                                        _items[i]._comandItems[0].gameObject, false);
                                    break;

                                default:
                                {
                                    if (count == max)
                                    {
                                        _items[i].MoveItem(_items[i]._comandItems[count]._compile, this,
                                            _items[i]._comandItems[count].gameObject, false);
                                    }
                                    else
                                    {
                                        item[count]._image.gameObject.SetActive(true);

                                        _pointRoom.MoveItemIE(_pointRoom._songDestinationGolFItems, item[count],
                                            item[count]._image.gameObject, transform.position);
                                    }

                                    break;
                                }
                            }

                            // For the last entry, the item is sent to the compile transform, then
                            // club assembly and the tutorial flag are checked. For example, with
                            // three entries, j = 0 and 1 go to the song destination and j = 2
                            // reaches this block.
                            if (count == max)
                            {
                                _items[i].MoveItem(_items[i]._comandItems[count]._compile, this,
                                    _items[i]._comandItems[count].gameObject, false);

                                var parentItems = _items[i]._comandItems.Select(x => x._compile.parent).ToList();

                                int index = parentItems.FindIndex(x => x.name == "Green Stick");

                                DatabaseControllerGet(index);

                                DatabaseIsTutorFalse();
                            }

                            // count is a fresh copy each iteration, so the lambda checks this
                            // entry. The next entry starts only after this image is hidden or
                            // destroyed.
                            yield return new WaitWhile(() => item[count]._image &&
                                                             item[count]._image.gameObject.activeInHierarchy);
                        }
                    }

                    if (tutorStartText.activeInHierarchy)
                    {
                        tutorStartText.SetActive(false);
                    }

                    // Unblocks the item, then waits until its image is hidden or destroyed before
                    // the next item.
                    _items[i]._isBlocking = false;

                    yield return new WaitWhile(() =>
                        _items[i]._image.gameObject && _items[i]._image.gameObject.activeInHierarchy);
                }
                else
                {
                    // Reached for a missing item or one whose tutorial marker is showing. The
                    // marker, arrows and stop flag are applied only when the score reports all
                    // commands complete.
                    int firstIndex = 0;

                    databaseGo._isTutor = true;
                    Status score = databaseGo._score;

                    if (score._completeAllComands)
                    {
                        if (!tutorStartText.activeInHierarchy)
                        {
                            var tutor = databaseGo._textInGame.Find(x => x.name == _mainGameInfo.GetComandName() &&
                                                                         !x.activeInHierarchy);

                            if (tutor != null)
                            {
                                // Stays at index 0 when no unused item matches the tutorial text.
                                firstIndex = System.Math.Max(0, _items.FindIndex(
                                    x => x.tutorItem && x.tutorItem.name == tutor.name && !x._isUse));
                            }
                        }

                        if (!_items[firstIndex].tutorItem.activeInHierarchy)
                        {
                            StartCoroutine(Arrow.ActiveState(_pointRoom._arrows, false));

                            _items[firstIndex].tutorItem.SetActive(true);
                        }

                        if (tutorStartText.activeInHierarchy)
                        {
                            tutorStartText.SetActive(false);
                        }

                        _stopPut = true;
                    }
                }

                // Sets StopPut after any used item or a tutorial stop. Resetting _stopPut limits
                // the flag to this one item.
                if (_stopPut || _items[i]._isUse)
                {
                    _animator.SetBool("StopPut", true);
                    _stopPut = false;
                }
            }
        }
        
        #region State

        /// <summary>
        /// Clears StopPut and OnTakeIdle, resets the counter, and starts Take. MaxFx is enabled
        /// here only when tutorStartText is missing or destroyed.
        /// </summary>
        public override void StartState(PointRoom pointRoom)
        {
            _animator.SetBool("StopPut", false);
            
            if (!tutorStartText)
            {
                _maxFx.enabled = true;
            }
            
            _countForRemoveItems = 0;
            _animator.SetBool("OnTakeIdle", false);
            _pointRoom.OnTakeIdle(false);
            StartCoroutine(Take());
        }

        public override void EndState(PointRoom pointRoom)
        {
        }

        public override void PutState(PointRoom pointRoom)
        {
            // Turns the effect off before Put starts. A Take coroutine that is still running is
            // not stopped.
            _maxFx.enabled = false;
            StartCoroutine(Put());
        }

        #endregion
    }
}
