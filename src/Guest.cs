/*
 * Moves a guest around with a NavMeshAgent and records every live guest in a shared static list.
 * Each frame, Update sets the agent's speed from _stop. It then either heads for QueuePlace[0] or
 * follows the golf spline, and when the guest arrives it turns the guest with DOTween. Setting
 * _inOtherQueue takes the guest off the spline. The public and trigger methods set it and send the
 * agent to queue places, chairs, cloth places or end places. StartLoadPos must run before spline
 * following can start, because it fills in splineComputer and systemGameGolf.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.AI;

public partial class Guest : MonoBehaviour
{
    public bool isLeave;

    public bool IsStop;

    public int IndexField;

    public int QueueIndex;

    public SplineComputer splineComputer;

    public SystemGameGolf systemGameGolf;

    public float percentOneQueue;

    public NavMeshAgent _navMeshAgent;

    public Animator _animator;

    private GuestMoveToPath _guestMoveToPath;

    public PointRoom _placeFootManagement;

    public bool _inOtherQueue;

    public bool _inOtherQueueStick;

    [SerializeField] public bool _inOtherQueueField;


    public Chair chair, chairLast;

    public bool isSit;

    [SerializeField] private PointRoom _pointRoom;

    [SerializeField]
    private Transform _cashPrefab;

    [SerializeField] private GameObject _golfStick;
    private float _progressOnspline;
    private bool _isNotStartQueue;

    [SerializeField]
    private Transform[] QueuePlace;

    public SpaceFieldQueue SpaceFieldQueue;

    private bool _stop;
    private bool _moveToQueue;
    private bool _rotateOnclothspace;


    private bool _isGame;
    private SpawnRandomGuest _spawnRandomGuest;
    private NavMeshObstacle _navMeshObstacle;
    private bool _wasMoveTostick;
    
    public bool stickTrue;
    
    [SerializeField]
    private Transform tg;

    private bool _wasSit;
    private int _indexEnd;
    private bool isEndGame;

    /// <summary>
    /// Shared by every guest. Awake adds the instance and OnDestroy removes it, so the list holds
    /// only instances that have not been destroyed.
    /// </summary>
    public static List<Guest> guests = new List<Guest>();
    public static Transform pos;
    public GameObject ball;
    public bool IsPlayer;
    public Item _currentItem;
    public SystemCashier _currentSystemCashier;
    public SystemShelf _currentSystemShelf;
    public GuestState _guestState;
    public bool _isWorker;
    public bool IsHasHat;
    public GameObject hat;
    public SkinnedMeshRenderer bodyMesh;
    public GameObject[] bodyMeshTiers;

    private void Awake()
    {
        guests.Add(this);
    }

    private void OnDestroy()
    {
        guests.Remove(this);
    }

    /// <summary>
    /// Sends the guest to the first free cloth place of its room and turns it there on arrival.
    /// </summary>
    public void FindClothSpace(Transform guest)
    {
        // A place counts as free when it has no child transforms. If every place is taken, the
        // destination stays as it was and no rotation is scheduled.
        foreach (var space in _pointRoom._spaceforQueue)
        {
            if (space.childCount == 0)
            {
                _navMeshAgent.SetDestination(space.position);
                // Update reads this flag once the guest is within 0.6 units of the destination. It
                // then rotates the guest to a yaw of -90 a single time and clears the flag.
                _rotateOnclothspace = true;
                break;
            }
        }
    }

    private void Start()
    {
        _navMeshAgent = GetComponent<NavMeshAgent>();
        _animator = GetComponentInChildren<Animator>();
        _guestMoveToPath = GetComponent<GuestMoveToPath>();
        _inOtherQueueField = true;

    }


    private void Update()
    {
        // Speed is set again every frame, so _stop freezes the agent without clearing its
        // destination.
        if (_stop == false)
        {
            _navMeshAgent.speed = 4;
        }
        else
        {
            _navMeshAgent.speed = 0;
        }

        // This branch wins over spline following and resets the destination every frame. It also
        // sets _inOtherQueue, which keeps the spline branch off afterwards.
        if (_moveToQueue == true)
        {
            _navMeshAgent.SetDestination(QueuePlace[0].transform.position);
            _inOtherQueue = true;
        }

        else if (splineComputer != null && _inOtherQueue == false)
        {
            // The target is the guest's projected spline percent plus 0.002, so the agent keeps
            // chasing a point just ahead of itself. For example, a guest projected at 0.500 heads
            // for 0.502.
            FindCurrentPos();
            _navMeshAgent.SetDestination(splineComputer.EvaluatePosition(_progressOnspline));
            // Queue indices are updated only while the golf game is inactive. Once the game is
            // active, only _isGame is set, and ChangePosForEnd clears it.
            if (systemGameGolf._isActiveGame == false)
                UpdateIndex();
            else
                _isGame = true;
        }


        // The first matching case wins. If both flags are set, the cloth rotation runs on this
        // frame and the end-game rotation runs on a later frame, provided the guest is still
        // within 0.6 units.
        switch (Vector3.Distance(_navMeshAgent.destination, transform.position))
        {
            case < 0.6f when _rotateOnclothspace == true:
                transform.DORotate(new(0, -90, 0), 1);
                _rotateOnclothspace = false;
                break;
            case < 0.6f when isEndGame == true:
                transform.DORotateQuaternion(Quaternion.identity, 1);
                isEndGame = false;
                break;
        }
    }

    public void MoveToTakeGolfStick()
    {
        // This destination is replaced at the end of the same call. The stick is parented and
        // placed at its local offset at once, not when the guest arrives.
        _navMeshAgent.SetDestination(_golfStick.transform.position);

        _golfStick.transform.SetParent(transform);
        stickTrue = true;
        _golfStick.transform.localPosition = new Vector3(-1.5f, 2f, 1.2f);

        _navMeshAgent.SetDestination(chair.StickPos.transform.position);
    }

    public void StartLoadPos()
    {
        systemGameGolf = Camera.main.GetComponent<SystemGameGolf>();
        splineComputer = systemGameGolf.splineComputer;


        // Seeds the spline progress from the current position. Update later recomputes it every
        // frame through FindCurrentPos.
        _progressOnspline = splineComputer.Project(transform.position).percent;
        tg.localPosition = Vector3.forward;
    }

    public void FindGolfStickInChild()
    {
        // Expects the stick to be the second child of the guest, at index 1.
        _golfStick = transform.GetChild(1).gameObject;
    }

    public void TakeItem()
    {
        _golfStick.SetActive(false);
        _animator.SetTrigger("Take_t");
    }

    public void ShootBall()
    {
        _golfStick.SetActive(true);
    }

    private void FindCurrentPos()
    {
        _progressOnspline = splineComputer.Project(transform.position).percent;
        _progressOnspline += 0.002f;
    }

    /// <summary>
    /// Arriving guests take their index from IndexTable and increment it, and an index of 2 is
    /// stored as 1. Leaving guests read IndexTable2 and decrement it.
    /// </summary>
    private void UpdateIndex()
    {
        if (!isLeave)
        {
            if (QueueIndex == 2)
                return;
            if (Vector3.Distance(_navMeshAgent.destination, transform.position) < 0.5f && isLeave == false &&
                _inOtherQueue == false)
            {
                QueueIndex = SpaceFieldQueue.IndexTable;
                if (QueueIndex == 2)
                    QueueIndex = 1;
                _animator.SetFloat("Speed_f", 0);
                SpaceFieldQueue.IndexTable++;
            }
        }
        else if (isLeave)
        {
            if (Vector3.Distance(_navMeshAgent.destination, transform.position) < 0.5f && isLeave == true &&
                QueueIndex != -111 && _inOtherQueue == false)
            {
                QueueIndex = SpaceFieldQueue.IndexTable2;
                _animator.SetFloat("Speed_f", 0);
                SpaceFieldQueue.IndexTable2--;
                // The -111 marker makes the leaving condition fail from now on, so each leaving
                // guest decrements IndexTable2 only once.
                QueueIndex = -111;
            }
        }
    }

    public void DisabledSticman()
    {
        // The trigger fires 3 seconds later through a DOTween delayed call.
        DOVirtual.DelayedCall(3, () => { _animator.SetTrigger("Exit_field"); });
    }

    public void ActiveGreenSticman()
    {
        _animator.SetTrigger("Exit_field");

        transform.DORotate(new Vector3(0, 160f, 0), 1f);
    }

    public void GolfAnimChip()
    {
        _animator.SetTrigger("Chip_t");
    }

    public void RotateOnGame()
    {
        transform.DORotate(new Vector3(0, 160f, 0), 1f);
    }

    public void SpawnCash(Transform endPos, int indexPlace)
    {
        var item = Instantiate(_cashPrefab, transform.position, Quaternion.identity);
        item.SetParent(CashRegister.Instance.FlyCashTrm);

        // Place 0 uses scaled time. Any other place sets DOTween's independent-update flag, so
        // that jump ignores Time.timeScale.
        if (indexPlace == 0)
            item.DOJump(endPos.position, 5f, 1, 1);
        else if (indexPlace != 0)
            item.DOJump(endPos.position, 5f, 1, 1).SetUpdate(UpdateType.Normal, true);
    }


    public void ChangePosQueueIndex()
    {
        _inOtherQueue = true;
        // The routes use QueuePlace entries 0, 1, 3, 5 and 7, so the array needs at least eight
        // entries.
        _navMeshAgent.SetDestination(QueuePlace[1].position);
    }

    public void ChangePosQueueIndexStick()
    {
        _inOtherQueueStick = true;
        _navMeshAgent.SetDestination(QueuePlace[3].position);
    }


    /// <summary>
    /// Keeps the guest off the spline until it is within 0.6 units of QueuePlace[5]. It then clears
    /// _inOtherQueue so that Update resumes following the spline.
    /// </summary>
    IEnumerator ByPassClothQueue()
    {
        _inOtherQueue = true;
        _navMeshAgent.SetDestination(QueuePlace[5].position);
        while (Vector3.Distance(_navMeshAgent.destination, transform.position) > 0.6f)
        {
            yield return null;
        }

        _inOtherQueue = false;
    }

    public void ChangePosQueueIndexGolfField()
    {
        _inOtherQueue = true;

        _navMeshAgent.SetDestination(QueuePlace[7].position);
    }

    public void ChangePosDivanToStick()
    {
        Debug.Log("MOVETO STICK");

        Debug.Log("SIT");
        
        
        chair.animator.SetBool("IsSit", true);
    }
    
    

    private void OnTriggerEnter(Collider other)
    {
        if (other.TryGetComponent(out Divanchair divanchair))
        {
            // Entering a Divanchair trigger hands its chair to the guest, sends the guest there
            // and takes it off the spline.
            chair = divanchair.chair;
            _navMeshAgent.SetDestination(divanchair.chair.transform.position);
            _inOtherQueue = true;
        }
    }

    /// <summary>
    /// Polls every 100 ms until the guest is within 0.6 units. Then, unless _moveToQueue is set, it
    /// seats the chair, waits 900 ms and looks for a cloth place.
    /// </summary>
    public async void ChangePosDivanCloth()
    {
        while (Vector3.Distance(_navMeshAgent.destination, transform.position) > 0.6f)
        {
            await Task.Delay(100);
        }

        if (!_moveToQueue)
        {
            chair.animator.SetBool("IsSit", true);
            await Task.Delay(900);
            FindClothSpace(transform);
        }
    }

    public void AddEventDivan()
    {
        List<UnityEngine.Events.UnityAction> delegates = new List<UnityEngine.Events.UnityAction>();
    }

    /// <summary>
    /// spaceQueue is read without a null check, so callers must pass it. The first place with no
    /// children overrides netPos, and its index is stored in _indexEnd. For example, child counts
    /// 1, 0, 0 give index 1. If every place is occupied, the netPos argument is used as given.
    /// </summary>
    public void ChangePosForEnd(TypePointRoom typePointRoom, Vector3 netPos, PointRoom cPointRoom = null,
        Transform[] spaceQueue = null)
    {
        _isGame = false;

        for (int i = 0; i < spaceQueue.Length; i++)
        {
            if (spaceQueue[i].childCount > 0)
            {
                continue;
            }
            else
            {
                netPos = spaceQueue[i].position;
                _indexEnd = i;
                Debug.Log(spaceQueue[i].name);
                break;
            }
        }

        _navMeshAgent.SetDestination(netPos);

        // _pointRoom is replaced only when a room is passed in.
        if (cPointRoom)
            _pointRoom = cPointRoom;
        switch (typePointRoom)
        {
            case TypePointRoom.ExitRoom:
                // Only exit rooms lower the level's golf guest count.
                LevelManager.Instance.GolfGuestCount--;
                break;
        }

        _navMeshAgent.SetDestination(netPos);
    }

    public void EndQueue()
    {
    }
}
