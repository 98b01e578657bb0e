/*
 * Lets the player pay for a placement by standing in its trigger. Entering starts a coroutine
 * that, while money remains and the linked next placement is active and not a tutorial, raises
 * _localPrice by one every 0.05 s through MoneyConverter, then shows child 1 and hides child 3.
 * Leaving stops it, and _localPrice keeps its value, so payment resumes on re-entry. A polling
 * loop keeps the price label at the remaining cost.
 */
using System.Collections;
using System.Threading.Tasks;
using _Core.Scripts.UI;
using TMPro;
using UnityEngine;

public class BuyPlacement : MonoBehaviour
{
    private GameObject _nextPlacementForActive;
    public bool isTutor;
    public bool nextTutor;
    [SerializeField] private GameObject tutorTextobj;
    public bool diabledLine;
    public bool stopControlOnTutor;
    private TextMeshPro _textPrice;
    [SerializeField] private int _startPrice;
    public int timesNextOpenPlacement;
    public int indexPlace;
    public bool isWasActive;
    private SpaceFieldQueue _spaceFieldQueue;
    private GameObject _placementForActive;
    [SerializeField] private int _localPrice;
    private bool _isBouyingAction;
    private Ref _ref;
    private MoneyConverter _moneyConverter;
    private bool _isWasReadyBefore;
    public bool isStop;

    private void Awake()
    {
        _spaceFieldQueue = GetComponent<SpaceFieldQueue>();
        _spaceFieldQueue.enabled = false;
        // Children are addressed by position (1, 3, 7), so reordering the prefab's children
        // changes what is shown or hidden.
        transform.GetChild(7).gameObject.SetActive(false);
        _textPrice = GetComponentInChildren<BoxCollider>().GetComponentInChildren<TextMeshPro>();
        _moneyConverter = FindObjectOfType<MoneyConverter>();
        _ref = FindObjectOfType<Ref>();
        // indexPlace still holds its inspector value here; Start adds one afterwards, so this
        // lookup uses the unshifted index while the dialogs use index + 1.
        _nextPlacementForActive = _ref.placementForActive[indexPlace];
    }

    private void Start()
    {
        indexPlace += 1;
        SetTextPrice();
    }

    private async void SetTextPrice()
    {
        // Runs until the object is deactivated; every 50 ms it shows the remaining cost, e.g.
        // price 20 with 5 paid shows 15.
        while (gameObject.activeSelf)
        {
            await Task.Delay(50);
            _textPrice.text = (_startPrice - _localPrice).ToString();
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private IEnumerator BuyPlaysment()
    {
        if (SaveSystem.Instance.saveProgress.money > 0
            && _nextPlacementForActive.GetComponent<BuyPlacement>().isTutor == false
            && _nextPlacementForActive.activeInHierarchy)
        {
            TapticManager.Light();
            _isBouyingAction = true;
            AudioManager.Instance.PlayBuySound_plank();
            // Each pass costs one unit; the money check breaks out early, leaving any partial
            // payment in _localPrice.
            while (_localPrice < _startPrice)
            {
                if (SaveSystem.Instance.saveProgress.money <= 0)
                    break;
                yield return new WaitForSeconds(0.05f);
                if (_moneyConverter != null)
                {
                    _moneyConverter.AddMoney();
                    _moneyConverter.MinusMoney();
                }

                _localPrice += 1;
            }
            ToolManager.Instance.ActiveAnim(gameObject.transform);

            _isBouyingAction = false;
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Started by name so OnTriggerExit can stop it with StopCoroutine(nameof(...)).
            StartCoroutine(nameof(BuyPlaysment));
            if (isTutor == false)
            {
                // With 7 or less left on a price above 3 no dialog opens (price 10, paid 4, leaves
                // 6: skipped); otherwise the walk dialog opens and textController is cleared until
                // exit.
                if ((_startPrice - _localPrice) <= 7 && _startPrice > 3)
                {
                }
                else
                {
                    StartCoroutine(IEDialog.instance.OpenDialog(RawManager.Instance.fileTutorWalk, indexPlace));
                    IEDialog.instance.textController = false;
                }
            }
            else
            {
                // Tutorial placements hide the joystick background, enable the queue, may fire
                // ArrowPath's OnNext, and open the tutorial dialog; stopControlOnTutor also
                // freezes the player.
                if (stopControlOnTutor == true)
                {
                    other.gameObject.GetComponent<ControllerPerson>().stop = true;
                    other.gameObject.GetComponent<ControllerPerson>()._fixedJoystick.enabled = false;
                }

                other.gameObject.GetComponent<ControllerPerson>()._fixedJoystick.m_Background.gameObject.SetActive(false);
                _spaceFieldQueue.enabled = true;
                if (diabledLine == true)
                    ArrowPath.Instance.OnNext.Invoke();
                StartCoroutine(IEDialog.instance.OpenDialog(RawManager.Instance.fileTutor, indexPlace));
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StopCoroutine(nameof(BuyPlaysment));
            isWasActive = true;
            if (isTutor == false)
            {
                // Same threshold as on entry, so textController is restored only where entry
                // cleared it.
                if ((_startPrice - _localPrice) <= 7 && _startPrice > 3)
                {
                }
                else
                {
                    IEDialog.instance.textController = true;
                }
            }
            else
            {
                if (stopControlOnTutor == true)
                {
                    other.gameObject.GetComponent<ControllerPerson>().stop = false;
                    other.gameObject.GetComponent<ControllerPerson>()._fixedJoystick.enabled = true;
                }
            }
        }
    }
}
