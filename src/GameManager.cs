/*
 * Central MonoBehaviour that holds shared game state: guest queues kept as lists, configuration
 * objects, player and UI references, and the events that other objects subscribe to. Awake stores
 * the component in a static field so that other scripts can reach this state without holding a
 * scene reference.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Holds the GameManager that ran Awake most recently, so a second one in the scene replaces
	/// the first. It is null until some GameManager has run Awake.
	/// </summary>
	public static GameManager Instance;

	public bool isTest;
	public bool isTutor;

	public UnityEvent OnDisabledTutor;

	public bool clothPlaceActive;

	public PointRoom currentPointRoom;

	public UpgradeCloth upgradeCloth;

	public WorldSetting worldSetting;
	public GameLevelProperty gameLevelProperty;

	public CashConfig cashConfig;

	public List<Guest> newGuests;

	public List<Guest> guestsWaitGolfFoot;

	public List<FieldQueue> guestsWaitGolfSticks;

	public List<Guest> guestFootsManagement;

	public List<Guest> guestsWaitGolfField;

	public List<FieldQueue> guestsWaitGolfGame;

	public List<Guest> guestsWaitGolfEndGame;

	public List<Transform> placementGolf;

	public List<BuyPlacement> placementGolfTriggerForNextActive;

	public List<SpaceFieldQueue> _spaceFieldQueue;
	public Transform[] endGamePoint;

	/// <summary>
	/// Serialized, so it can be edited in the Inspector, yet private, so other scripts cannot read
	/// it.
	/// </summary>
	[SerializeField]
	private List<Transform> _spaceCloth;

	/// <summary>
	/// Kept out of the Inspector but still public, so it can be assigned from code.
	/// </summary>
	[HideInInspector]
	public _Core.Scripts.UI.MoneyConverter moneyConverter;

	/// <summary>
	/// Unity does not serialize delegate lists, so this field is null until code assigns a list.
	/// </summary>
	public List<UnityAction> OnUpgrade;
	public List<UnityAction> OnChangeMoney;

	public float startSpeed;
	public int startMoney;
	public int moneyInOnePack;

	[Header("React nativm interface")]
	public int countGameGuest;

	public int frequencyCutterLawn;

	public AnalicitsManager analicitsManager;
	public SpaceFieldQueue _SpaceFieldQueue;

	/// <summary>
	/// Farm is the only member, so TypeGameplay defaults to Farm.
	/// </summary>
	public enum GameplayEnum
	{
		Farm
	}

	/// <summary>
	/// A new instance starts at PlaceHay, the zero value, unless the Inspector sets another state.
	/// </summary>
	public enum GameplayState
	{
		PlaceHay,
		UpWorkerCell,
		TakeHay,
		GameReady
	}

	public GameplayEnum TypeGameplay;

	public GameplayState stateGamePlay;

	public string PlayerMoneySpawnTag;

	public PlatformStorage platformStorage;

	public PlayerController playerController;

	public ScoreSystem scoreSystem;

	public int stickNumber;

	public List<PlayerControl> _Players;

	public int MaxGuest { get; set; }

	public int CurGuest { get; set; }

	/// <summary>
	/// Unity does not serialize auto-properties, so this event and the properties below it stay
	/// null until code assigns them.
	/// </summary>
	public UnityEvent OnGolfFootQueue { get; set; }

	public UnityEvent OnFootQueuePut { get; set; }

	public UnityEvent OnGolfFootQueueChangePos { get; set; }

	public UnityEvent OnGolfSticksQueueChangePos { get; set; }

	public UnityEvent OnGolfFieldQueueChangePos { get; set; }

	public UnityEvent OnGameWaitChangePos { get; set; }

	public List<UnityEvent> OnSpaceClothWaitGiveCloth { get; set; }

	public List<BuyPlacement> placementGolfTrigger { get; set; }

	public List<EventDivan> OnUpdatePosDivanChangePos { get; set; }

	public UnityEvent OnUpdatePosDivanChangePosCloth { get; set; }

	private void Awake()
	{
		// Done in Awake because Unity runs every Awake before any Start for objects active at
		// scene load, so other scripts can use Instance in their own Start.
		Instance = this;
	}

	private async void Start()
	{
	}

	public void ActiveNextPlacement(int times = 1)
	{
	}

	public void ChangeGuestValue(int value)
	{
	}

	public void SetField(int count)
	{
	}

	public bool GetIsFreeCapactity()
	{
		return false;
	}

	public void FreeFootQueue()
	{
	}

	public int FreeFieldIndex()
	{
		return 0;
	}

	public void GuestAddField(List<Guest> guestMoveToFootSpace, TypePointRoom typePointRoom, SpaceFieldQueue[] spaceFieldQueue)
	{
	}

	public void GuestAddCloth(List<Guest> guestMoveToFootSpace, TypePointRoom typePointRoom, SpaceFieldQueue[] spaceFieldQueue)
	{
	}

	public List<Guest> GetFreeField(int index)
	{
		return null;
	}
}
