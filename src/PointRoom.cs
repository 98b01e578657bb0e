/*
 * Runs a trigger zone whose behaviour is chosen by typePointRoom. Hand contacts either knock a pad
 * item off a Divan and pay gold, or pop TakeGolfSticksState states from the last player in
 * GameManager. "etap" contacts pop states at bank manager and cloth place points. Player contacts
 * charge money, spawn gold and drive the bank tutorial. activeTrigger is shared by the enter, stay
 * and exit handlers to mark an ongoing visit. Prices are written to _textPrice at Start and
 * rewritten on player contact through UpdateText.
 */
using System.Collections.Generic;
using System.Linq;
using _Core.Scripts.Data;
using _Core.Scripts.StateMachine;
using _Core.Scripts.UI;
using _Core.Sounds;
using DG.Tweening;
using Managers;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class PointRoom : MonoBehaviour
{
    public List<UnityAction> OnFootQueuePut { get; set; } = new();
    public List<UnityAction> OnStickQueuePut { get; set; } = new();
    public List<UnityAction> OnGameNextStickman { get; set; } = new();
    public List<UnityAction> OnGolfFieldQueuePut { get; set; } = new();
    public List<UnityAction> OnGameWait { get; set; } = new();
    [SerializeField]
    private GameLevelProperty _gameLevelProperty;
    [SerializeField]
    private WorldSetting _worldSetting;
    [SerializeField]
    private SystemGameGolf _systemGameGolf;

    [SerializeField]
    private SpaceFieldQueue _spaceFieldQueue;
    public GameObject tutorNext;
    public SystemCuteGrass systemCuteGrass;


    public Transform endpos;
    public PointRoom pointRoom;
    public List<Transform> items;
    public List<Transform> itemsInvent;
    public Transform[] _spaceforQueue;
    public TypePointRoom typePointRoom;

    public Transform _nextPointPos;

    public Transform[] _nextposArray;

    [SerializeField]
    private Transform _parentObject;

    /// <summary>
    /// Upper bound of GuestGive's loop for every type except ClothPlace.
    /// </summary>
    [SerializeField]
    private int takeGuestCount;

    [SerializeField]
    private TextMeshPro _textPrice;

    private GameManager _gameManager;
    /// <summary>
    /// Price cached by SetTextPrice; types other than BossTable and GolfFiield keep whatever value
    /// it already holds.
    /// </summary>
    private int _pricePlaycment;

    public int _myIndexGolfField;
    private SpaceFieldQueue[] _spaceDivan;

    [SerializeField]
    private Transform _spaceForCash;

    [SerializeField]
    private TextMeshProUGUI _textCount;

    [SerializeField]
    private UpgradeCloth _upgradeCloth;

    private bool test = false;

    /// <summary>
    /// Set true once ActionDouble has charged the player.
    /// </summary>
    public bool _progressGuestActive = false;

    /// <summary>
    /// Loop bound for ClothPlace in GuestGive; Start replaces 0 with 10.
    /// </summary>
    [SerializeField]
    private int _everySticmanToClothPlace;

    /// <summary>
    /// True while the player is inside. OnTriggerStay reads it to charge a bank manager only once
    /// per visit, and GuestGive clears it when no players are left.
    /// </summary>
    public bool activeTrigger;

    public GameObject EssenceObject;
    public int ID;
    public bool[] ZoneUnlock;

    public GameObject _foot;
    public GameObject _battery;
    public Transform _case;
    public Transform _cam;
    public Transform _batteryGameObject;
    public BatteryForInventory _batteryForInventory;
    public List<SpaceForItem> _images;
    public List<SpaceForItem> _items;
    public string _stopTutorText;
    public bool batteryUse;
    public bool batteryCaseUse;
    [SerializeField] private GameObject _tutorText;
    [SerializeField] private List<GameObject> _otherGroups;

    public GameObject _shelf;
    public List<SpaceForItem> _poolItems;
    public List<GameObject> _arrows;
    public GameObject _parentOneArmchair;
    public Transform[] _destinationGolfSticks;
    public int _countGolfSticks;
    public Transform _songDestinationGolFItems;
    [SerializeField] private Animator _animator;

    public Transform triggerLapCase;
    public ValuePlace _valuePlace;

    /// <summary>
    /// Taking has begun: the hint to go to the next point is put away.
    /// </summary>
    public void OnTakeGoOff()
    {
        tutorNext.SetActive(false);
    }

    public void OnTutorText()
    {
        _tutorText.SetActive(true);
    }

    public void OffTutorText()
    {
        _tutorText.SetActive(false);
    }

    public void OtherGroups(bool state)
    {
        _otherGroups.ForEach(x => x.SetActive(state));
    }

    /// <summary>
    /// Puts every pooled item spot back on its place.
    /// </summary>
    public void TeleportForSpaceForItem()
    {
        _poolItems.ForEach(x => x.transform.localPosition = Vector3.zero);
    }

    public void OnTakeIdle(bool state)
    {
        _animator.SetBool("OnTakeIdle", state);
    }

    /// <summary>
    /// Flies the command item's image from the start point to the destination, then hides it.
    /// </summary>
    public void MoveItemIE(Transform destination, ComandItem comandItem, GameObject image, Vector3 start)
    {
        // The world position is set first, and SetParent keeps world position by default, so the
        // tween runs from the start point to the destination's origin.
        image.transform.position = start;
        image.transform.SetParent(destination);
        image.transform.DOLocalMove(Vector3.zero, 0.3f).OnComplete(() => image.SetActive(false));
    }
    

    private void Start()
    {
        
        // Zero means the inspector left it unset, so 10 guests are taken per cloth place pass.
        if (_everySticmanToClothPlace == 0)
        {
            _everySticmanToClothPlace = 10;
        }
        // The trigger handlers read _gameManager, so it is cached here.
        _gameManager = GameManager.Instance;

        SetTextPrice();
    }

    private void Update()
    {
    }

    private void SetTextPrice()
    {
        if (_textPrice != null)
        {
            // BossTable costs twice the first stick manager price, taken from CheckTutorial during
            // the first boss place and from level data after that. GolfFiield uses the tutorial's
            // first space price on the first field. Otherwise it uses the level's space price
            // indexed by the parent's child count minus one, so a parent holding 3 fields reads
            // _spacePrices[2].
            _pricePlaycment = typePointRoom switch
            {
                TypePointRoom.BossTable => FindObjectOfType<CheckTutorial>().IsFirstBossPlace
                    ? FindObjectOfType<CheckTutorial>()._stickMangersPrices[0] * 2
                    : _gameLevelProperty.LevelDatum()._stickMangersPrices[0] * 2,
                TypePointRoom.GolfFiield => FindObjectOfType<CheckTutorial>().IsFirstField ? FindObjectOfType<CheckTutorial>()._spacePrices[0]: _gameLevelProperty.LevelDatum()._spacePrices[transform.parent.childCount - 1],
                _ => _pricePlaycment
            };
            _textPrice.text = $"${_pricePlaycment}";
        }
    }


    /// <summary>
    /// Runs every physics step while overlapping, so each branch can repeat many times during one
    /// stay; the bank manager charges only when the visit has not begun with OnTriggerEnter.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Hand"))
        {
            // Divan: hides the first active item and releases one pad per physics step.
            if (typePointRoom == TypePointRoom.Divan)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].gameObject.activeSelf)
                    {
                        items[i].gameObject.SetActive(false);
                        // FindObjectsOfTypeAll also returns inactive objects, and sorting by
                        // number makes the lowest-numbered unsold pad the one released. First
                        // throws if no unsold pad remains.
                        var all = Resources.FindObjectsOfTypeAll<BaseItemMove>().OrderBy(x => x.number).ToList();
                        var baseitemMove = all.First(x => x.itemType == ItemType.Pad && x.isSell == false);
                        baseitemMove.isSell = true;
                        // The pad is detached, stopped and given zero mass so its rigidbodies can
                        // move freely.
                        baseitemMove.transform.SetParent(null);
                        baseitemMove.actionStop = true;
                        baseitemMove.isStart= false;
                        baseitemMove.mass = 0;
                        foreach (var item in baseitemMove.transform.GetComponentsInChildren<Rigidbody>())
                        {
                            item.isKinematic = false;
                            // The impulse points from the hand to the pad and is scaled by 5, so a
                            // pad 2 units away gets an impulse of 10.
                            item.AddForce((baseitemMove.transform.position - other.transform.position) * 5f,
                                ForceMode.Impulse);
                        }
                        // Every item rechecks itself after one pad leaves.
                        foreach (var itemMove in all)
                        {
                            itemMove.CheckOneItem();
                        }

                        // Pays 25 gold at the hidden item's spot.
                        GoldCreator.Instance.CreateGold(25, items[i].transform, items[i].transform.position);
                        
                        
                        // Only one item is handled per step; the next stay step takes the next
                        // active one.
                        break;
                    }
                }
            }
            else
            {
                GuestGiveFromNoSPaceStart();
            }
        }
        else if (other.CompareTag("etap"))
        {
            // Both branches pop at most one state per step through GuestGive.
            if (typePointRoom == TypePointRoom.BankManger)
            {
                GuestGive();
            }

            if (typePointRoom == TypePointRoom.ClothPlace)
            {
                GuestGive(true);
            }
        }
        else if (other.CompareTag("Player"))
        {
            // Read before the flag is set, so visiting is false only when neither OnTriggerEnter
            // nor an earlier stay step has already marked this visit.
            var visiting = activeTrigger;
            activeTrigger = true;
            if (typePointRoom == TypePointRoom.BossTable)
            {
                UpdateText();

                FindObjectOfType<UpdateTutorText>().UpdateTutorBossTableSecond();
            }
            if (typePointRoom == TypePointRoom.BankManger )
            {
                if (!visiting)
                {
                    ActionDouble();
                }
                // First bank tutorial step: stores SecondTutor=1 in PlayerPrefs, moves tutorCin4
                // to a fixed pose and shows the second step.
                if (CanvasUI.GetInstance().tutorBankFirst.activeInHierarchy)
                {
                    CanvasUI.GetInstance().tutorBankFirst.SetActive(false);
                    PlayerPrefs.SetInt("SecondTutor", 1);
                    CanvasUI.GetInstance().tutorCin4.rotation = Quaternion.Euler(37, -177.261f, 0);
                    CanvasUI.GetInstance().tutorCin4.position = new Vector3(-2.624f, CanvasUI.GetInstance().tutorCin4.position.y,
                        48.621f);

                    CanvasUI.GetInstance().tuto.SetActive(true);
                    CanvasUI.GetInstance().tutorBankSecond.SetActive(true);

                }
                // The second step closes once TouchMoney is 1; deleting the key stops it from
                // firing again on later steps.
                if (CanvasUI.GetInstance().tutorBankSecond.activeInHierarchy && PlayerPrefs.GetInt("TouchMoney") == 1)
                {
                    CanvasUI.GetInstance().tutorBankSecond.SetActive(false);
                    PlayerPrefs.DeleteKey("TouchMoney");
                }
                // With no players left while the second step is still open, the third bank hint is
                // shown.
                if (CanvasUI.GetInstance().tutorBankSecond.activeInHierarchy && _gameManager._Players.Count == 0)
                {
                    CanvasUI.GetInstance().tutorBank3.SetActive(true);
                }
                
            }
            
        }
    }
    
    
    

    private void GuestGiveFromNoSPaceStart()
    {
        // There is nothing to pop without players.
        if (_gameManager._Players.Count <= 0)
        {
            return;
        }
        
        // Pops up to five states from the last player's TakeGolfSticksState and stops early if
        // players run out; GuestGive may then pop one more.
        for (int i = 0; i < 5; i++)
        {
            if (_gameManager._Players.Count == 0)
            {
                break;
            }
            var stateMachineHand = _gameManager._Players.Last().control.GetComponentInChildren<TakeGolfSticksState>();
            if (stateMachineHand != null)
            {
                stateMachineHand.StateMachine.PopState();
            }

        }

        GuestGive();

    }
    
    

    private void GuestGive(bool clothplace = false)
    {
        // An upgrading cloth place takes no guests.
        if (_upgradeCloth._isUpgrade && typePointRoom == TypePointRoom.ClothPlace)
        {
            return;
        }
        if (_gameManager._Players.Count == 0)
        {
            return;
        }

        // Bound of the loop below, for example 10 for a cloth place left at Start's default.
        var guestsToTake = typePointRoom == TypePointRoom.ClothPlace ? _everySticmanToClothPlace : takeGuestCount;
        
        for (int i = 0; i < guestsToTake; i++)
        {
            if (_gameManager._Players.Count == 0)
            {
                activeTrigger = false;
                break;
            }
            
            // Only the last player is checked, and the break after PopState means at most one
            // state is popped per call.
            var stateMachineHand = _gameManager._Players.Last().control.GetComponentInChildren<TakeGolfSticksState>();
            if (stateMachineHand != null)
            {
                stateMachineHand.StateMachine.PopState();
                break;
            }
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Marks the visit so the following stay steps do not charge again.
            activeTrigger = true;
            if (typePointRoom == TypePointRoom.BossTable)
            {
                UpdateText();

                FindObjectOfType<UpdateTutorText>().UpdateTutorBossTableSecond();
            }
            if (typePointRoom == TypePointRoom.BankManger)
            {
                ActionDouble();
            }
        }
    }

    /// <summary>
    /// Charges the player this point's price and pays it out as gold, but only if the saved money
    /// covers it.
    /// </summary>
    private void ActionDouble()
    {
        // Divan and cloth place never charge.
        if (typePointRoom == TypePointRoom.Divan)
        {
            return;
        }

        if (typePointRoom == TypePointRoom.ClothPlace)
        {
            return;
        }


        // Prices match SetTextPrice, except that GolfFiield skips the tutorial price and
        // BankManger charges twice the stored price.
        var money = typePointRoom switch
        {
            TypePointRoom.BossTable => CheckTutorial.Instance.IsFirstBossPlace
                ? FindObjectOfType<CheckTutorial>()._stickMangersPrices[0] * 2
                : _gameLevelProperty.LevelDatum()._stickMangersPrices[0] * 2,
            TypePointRoom.GolfFiield => _gameLevelProperty.LevelDatum()._spacePrices[transform.parent.childCount - 1],
            TypePointRoom.BankManger => _pricePlaycment * 2,
            _ => _pricePlaycment
        };

        // When money is short, nothing is charged and _progressGuestActive stays unchanged.
        if (SaveSystem.Instance.saveProgress.money < money)
        {
            return;
        }

        SaveSystem.Instance.ChangeMoney(-money);
        if (typePointRoom == TypePointRoom.BossTable)
        {
            // Looks among all descendants of _parentObject's parent for the first one with the
            // same name that carries a StickmanIndex, and passes that index on with the gold.
            // First throws if none matches.
            var number = _parentObject.parent
                    .GetComponentsInChildren<Transform>()
                    .First(x => x.GetComponent<StickmanIndex>() != null && x.name == _parentObject.name)
                    .GetComponent<StickmanIndex>()
                    .index;
            GoldCreator.Instance.CreateGold(money, _parentObject, _parentObject.transform.position,  number);
        }
        else
        {
            GoldCreator.Instance.CreateGold(money, _spaceForCash, _spaceForCash.position);
        }
        
        // Plays the placement sound, then a player animation chosen by point type.
        SoundController.Instance.PlayPlace();

        if (typePointRoom == TypePointRoom.BossTable)
        {
            GameSystemController.Instance.allMyParams.playerManager.Play("Hand2");
        }
        else
        {
            GameSystemController.Instance.allMyParams.playerManager.Play("ACT_GolfhouseMoney1");
        }

        _progressGuestActive = true;
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Ends the visit and clears the gold tutorial target on every player's
            // StatePlaceStickManager.
            activeTrigger = false;
            foreach (var playerControl in _gameManager._Players.OrderByDescending(x => x.Model.StateMachine.name))
            {
                playerControl.Model.StateMachine.GetComponent<StatePlaceStickManager>()
                    .GoldCreatorTutorObject = null;
            }
        }
    }

    public void UpdateText()
    {
        // GolfFiield and Throne keep whatever SetTextPrice wrote.
        if (typePointRoom == TypePointRoom.GolfFiield)
        {
            return;
        }
        if (typePointRoom == TypePointRoom.Throne)
        {
            return;
        }
        

        if(_textPrice != null)
        {
            var price = typePointRoom switch
            {
                TypePointRoom.BossTable => CheckTutorial.Instance.IsFirstBossPlace
                    ? FindObjectOfType<CheckTutorial>()._stickMangersPrices[0] * 2
                    : _gameLevelProperty.LevelDatum()._stickMangersPrices[0] * 2,
                TypePointRoom.GolfFiield => _gameLevelProperty.LevelDatum()._spacePrices[transform.parent.childCount - 1],
                TypePointRoom.BankManger => _pricePlaycment * 2,
                _ => _pricePlaycment
            };
            // Unlike SetTextPrice, the label carries a *2 prefix.
            _textPrice.text = $"*2 ${price}";
        }
    }
}
