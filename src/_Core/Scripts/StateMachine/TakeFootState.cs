/*
 * Runs a room's take-then-put sequence as a State for one character. StartState appends this
 * object's child SpaceForItem components to the room list, keeps those that belong to _pointRoom
 * and are not Battery, Case or Cam, and starts Take. Take hides the current command's tutorial
 * text, sends the kept items to the room's image slots from last to first, and then shows _foot.
 * PutState starts Put, which sends each item to a target chosen by its type, waits for it to
 * finish, and then applies per-type follow-up such as progress steps, a PlayerPrefs flag, sprites
 * and animator flags. Start caches the Animator and ControllerPerson that the other methods use,
 * so it has to run before StartState.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class TakeFootState : State
    {
        /// <summary>
        /// Cached in Start; Take clears its OnTakeIdle flag, and StartState and Put set its StopPut
        /// flag.
        /// </summary>
        private Animator _animator;
        [SerializeField] private PointRoom _pointRoom;

        /// <summary>
        /// Filled by StartState. Take walks it from the last index down, and Put walks it from
        /// index 0 up.
        /// </summary>
        public List<SpaceForItem> _items;
        /// <summary>
        /// StartState resets it to 0, and Take sets it to the last index of _items.
        /// </summary>
        private int _countForRemoveItems;
        /// <summary>
        /// Set true when a Case item is put, or when the battery tutorial key is first stored.
        /// </summary>
        private bool _stopPut;
        [SerializeField] private ControllerTextsInGame _controllerTextsInGame;
        [SerializeField] private MainGameInfo _mainGameInfo;
        /// <summary>
        /// Put toggles StopPut on this component's animator around Case items.
        /// </summary>
        private ControllerPerson _controllerPerson;

        private void Start()
        {
            _animator = GetComponent<Animator>();
            _controllerPerson = GetComponent<ControllerPerson>();

            // Keeps the foot hidden until Take reveals it at the end of its sequence.
            _pointRoom._foot.SetActive(false);
        }

        private IEnumerator Take()
        {
            _animator.SetBool("OnTakeIdle", false);
            _pointRoom.OnTakeGoOff();
            // Looks for the tutorial text named after the current command. FirstOrDefault gives
            // null when none matches, so the hide step below is then skipped.
            TutorText tutorText = _controllerTextsInGame.Query<TutorText>().FirstOrDefault(x => x.name == _mainGameInfo.GetComandName());

            if (tutorText != null)
            {
                tutorText.gameObject.SetActive(false);
            }

            yield return new WaitForSeconds(0.2f);

            // This is the last index of _items. With an empty list it is -1, the loop does not
            // run, and only the foot is shown.
            _countForRemoveItems = _items.Count - 1;

            // Item i goes to _pointRoom._images[i], so _images needs at least as many entries as
            // _items. For example, with three items the moves run for indices 2, 1 and 0, spaced
            // 0.1 s apart.
            for (int i = _countForRemoveItems; i >= 0; i--)
            {
                _pointRoom._battery.SetActive(true);
                _items[i].MoveItem(_pointRoom._images[i], this, _items[i]._image.gameObject, true);

                yield return new WaitForSeconds(0.1f);
            }

            // Lets the last move finish before the foot appears.
            yield return new WaitForSeconds(1.5f);
            _pointRoom._foot.SetActive(true);

            yield return new WaitForSeconds(0.3f);
        }
        
        private IEnumerator Put()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                // Click checking is stopped again before each item is moved.
                InputController.StopCheckClick();
                _items[i]._isBlocking = true;
                _items[i].transform.SetParent(_pointRoom._battery.transform);
                // Picks the command item whose _step equals the battery inventory's _stepItems.
                // The default branch and the _compile check below read from it, so a match is
                // expected.
                var destination = _items[i]._comandItems.Find(x => x._step == _pointRoom._batteryForInventory._stepItems);

                _items[i]._image.gameObject.SetActive(true);
                _animator.SetBool("OnTakeIdle", false);
                
                _items[i].transform.DOLocalRotate(Vector3.zero, 0.2f);

                // Case, Cam and Battery items go to fixed room objects. Every other type goes to
                // the matched destination's image.
                switch (_items[i]._typeStick)
                {
                    case ItemsType.Case:
                        _items[i].MoveItem(destination: _pointRoom._case, this, _items[i]._image.gameObject, false);

                        break;
                    
                    case ItemsType.Cam:
                        _items[i].MoveItem(destination: _pointRoom._cam, this, _items[i]._image.gameObject, false);

                        break;
                    
                    case ItemsType.Battery:
                        _items[i].MoveItem(destination: _pointRoom._batteryGameObject, this, _items[i]._image.gameObject, false);

                        break;

                    default:
                        _items[i].MoveItem(destination: destination._image, this, _items[i]._image.gameObject, false);
                        break;
                }

                // StopPut stays true on the person's animator while a Case is moving. It is set
                // back to false in the Case follow-up at the end of this iteration.
                if (_items[i]._typeStick == ItemsType.Case)
                {
                    _controllerPerson.animator.SetBool("StopPut", true);

                    _stopPut = true;
                }

                yield return new WaitForSeconds(2f);
                
                // After the fixed 2 s, waits until _items[i] turns false under Unity's object
                // check, which happens once it is destroyed. Only then do the follow-up steps run.
                yield return new WaitWhile(() => _items[i]);

                // Hides the destination's compile object for every type except Battery and Cam,
                // and only when one is assigned.
                if (destination._compile &&
                    (_items[i]._typeStick != ItemsType.Battery &&
                     _items[i]._typeStick != ItemsType.Cam))
                {
                    destination._compile.gameObject.SetActive(false);
                }

                // Battery follow-up: records an EasyRoms step and hides the room's other groups.
                // On the first run, when the key is absent, it also stores the key and turns off
                // the tutorial text.
                if (_items[i]._typeStick == ItemsType.Battery)
                {
                    _mainGameInfo.AddGameInfoOnAfterStep(TaskInGameType.EasyRoms);
                    // Only the key's presence matters. StartState checks the same key to decide
                    // whether to show the tutorial.
                    if (!PlayerPrefs.HasKey(_pointRoom._stopTutorText))
                    {
                        PlayerPrefs.SetInt(_pointRoom._stopTutorText, 0);
                        _stopPut = true;
                        _pointRoom.OffTutorText();
                    }

                    _pointRoom.OtherGroups(false);
                    _pointRoom.TeleportForSpaceForItem();
                    _items[i]._image.gameObject.SetActive(false);
                    
                    _animator.SetBool("StopPut", true);
                    
                }

                // Cam follow-up: records a step and gives both sprites of the SpaceForItem on the
                // cam's parent the _camHave sprite.
                if (_items[i]._typeStick == ItemsType.Cam)
                {
                    _mainGameInfo.AddGameInfoOnAfterStep(TaskInGameType.EasyRoms);
                    _pointRoom._cam.transform.parent.GetComponent<SpaceForItem>()._mainImage.sprite = _pointRoom._batteryForInventory._camHave;
                    _pointRoom._cam.transform.parent.GetComponent<SpaceForItem>()._mainImageRepair.sprite = _pointRoom._batteryForInventory._camHave;

                    _pointRoom.batteryUse = true;
                    _items[i]._image.gameObject.SetActive(false);
                    _animator.SetBool("StopPut", true);
                }

                if (_items[i]._typeStick == ItemsType.Case)
                {
                    _pointRoom.batteryCaseUse = true;
                    _items[i]._image.gameObject.SetActive(false);
                    _controllerPerson.animator.SetBool("StopPut", false);
                }
            }
        }

        /// <summary>
        /// Clears StopPut and the removal counter, disables every image slot's compile component,
        /// and shows the tutorial text unless its PlayerPrefs key already exists.
        /// </summary>
        public override void StartState(PointRoom pointRoom)
        {
            _countForRemoveItems = 0;
            _animator.SetBool("StopPut", false);
            foreach (var image in _pointRoom._images)
            {
                image._compile.enabled = false;
            }

            if (!PlayerPrefs.HasKey(_pointRoom._stopTutorText))
            {
                _pointRoom.OnTutorText();
            }
            
            _pointRoom._batteryForInventory._footancle.SetActive(true);
            _pointRoom._batteryForInventory._cam.SetActive(true);

            // Appends on every call without checking for duplicates, so a repeated call lists the
            // same children again.
            _pointRoom._items.AddRange(GetComponentsInChildren<SpaceForItem>());
            // Keeps only items of this room whose type is not Battery, Case or Cam.
            _items = _pointRoom._items.FindAll(x =>
                x._pointRoom == _pointRoom && x._typeStick != ItemsType.Battery &&
                x._typeStick != ItemsType.Case && x._typeStick != ItemsType.Cam);

            StartCoroutine(Take());
        }
        
        /// <summary>
        /// Nothing is undone when the state ends.
        /// </summary>
        public override void EndState(PointRoom pointRoom)
        {
        }

        public override void PutState(PointRoom pointRoom)
        {
            // Starts Put as its own coroutine and does not check whether Take has finished.
            StartCoroutine(Put());
        }
    }
}
