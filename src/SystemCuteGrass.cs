/*
 * Builds and runs a grass-cutting field, counting rounds in CurrentCountGame. Start resets hay,
 * inventory and the moving tool for that round, sets starting collider sizes and then calls
 * SpawnTriggerGrass, which creates a cut trigger for each entry of _grassTriggers. Each cut,
 * through SetGrass, CuttField or CuttFieldStart, shrinks every grass collider and nudges the
 * field. Once a collider's z scale drops to 0.8 or below, a hay object under _spawnHay is shown.
 * Respawnlawn reports whether all colliders are back above 0.8.
 */
using System.Collections.Generic;
using Core.GeneralData;
using UnityEngine;

public class SystemCuteGrass : MonoBehaviour
{
	private void Start()
	{
		this.IsReady = false;
		// _startSize keeps the field's local position, which CuttFieldStart later lowers step by
		// step on z.
		this._startSize = this._field.transform.localPosition;
		// 8 is already at or above the 5-second limit checked in CuttFieldStart, so that timer
		// only runs when the start state below resets it to 1.
		this._startGamebeforeRespawn = 8f;
		// Destroy removes objects at the end of the frame, so childCount stays the same while this
		// loop runs and every child is reached.
		for (int i = 0; i < this._parentHay.childCount; i++)
		{
			UnityEngine.Object.Destroy(this._parentHay.GetChild(i).gameObject);
		}
		if (this.CurrentCountGame == 2f)
		{
			// Each child of _spawnHay except the last is shown, put on layer 18 and given the hay
			// tag, whichever branch handles it.
			for (int j = 0; j < this._spawnHay.childCount - 1; j++)
			{
				if (j < 3)
				{
					this._spawnHay.transform.GetChild(j).gameObject.SetActive(true);
					this._spawnHay.transform.GetChild(j).gameObject.layer = 18;
					this._spawnHay.transform.GetChild(j).gameObject.tag = ConstantString.hayTag;
				}
				else if (j > 2 && j < 6)
				{
					this._spawnHay.transform.GetChild(j).gameObject.SetActive(true);
					this._spawnHay.transform.GetChild(j).gameObject.layer = 18;
					this._spawnHay.transform.GetChild(j).gameObject.tag = ConstantString.hayTag;
				}
				else
				{
					this._spawnHay.transform.GetChild(j).gameObject.SetActive(true);
					this._spawnHay.transform.GetChild(j).gameObject.layer = 18;
					this._spawnHay.transform.GetChild(j).gameObject.tag = ConstantString.hayTag;
				}
			}
			this._movingTool.position = new Vector3(-25.24f, this._movingTool.position.y, this._movingTool.position.z);
		}
		else if (this.CurrentCountGame == 0f)
		{
			// In the CurrentCountGame 0 round, every positive resource count is cleared and the
			// hay children are hidden.
			foreach (InventoryResourceItem item in this._inventorySystem.inventoryResourceItems)
			{
				if (item.countInInventory > 0)
				{
					item.countInInventory = 0;
				}
			}
			for (int k = 0; k < this._spawnHay.childCount - 1; k++)
			{
				this._spawnHay.transform.GetChild(k).gameObject.SetActive(false);
			}
		}
		this._movingTool.position = new Vector3(-26.1f, this._movingTool.position.y, this._movingTool.position.z);
		this._movingTool.gameObject.SetActive(false);
		this._takeHayState = GeneralData.CurrentHayCuttingState;
		this._takeLawnMovesState = GeneralData.CurrentLawnMovesCuttingState;
		// startSize is only set here, so in a CurrentCountGame 0 round it keeps its default of 0,
		// and the loop below sets colliders' z scale to 0.
		if (this.CurrentCountGame != 0f)
		{
			this.startSize = 0.74f;
		}
		if (GeneralData.BallCreateStateGame == GameState.start)
		{
			foreach (Transform grassCollider in this._grassTriggers)
			{
				if (grassCollider.localScale.z <= 1f)
				{
					// Only colliders with z scale at most 1 are reset, so larger ones keep their
					// size.
					grassCollider.localScale = new Vector3(grassCollider.localScale.x, grassCollider.localScale.y, this.startSize);
				}
			}
			this._startGamebeforeRespawn = 1f;
		}
		// The counter rises before SpawnTriggerGrass runs, so the trigger offsets there see the
		// new round number, for example 1 after a CurrentCountGame 0 round.
		this.CurrentCountGame += 1f;
		this._lastSpawnIndexStraw = 0;
		this._fieldClone = this._field.GetComponent<MeshRenderer>();
		this.SpawnTriggerGrass();
	}

	/// <summary>
	/// Spawns one TriggerGrass per entry of _grassTriggers under the plane's first child and links
	/// it back to this system. The first trigger gets a fixed horizontal position, and all later
	/// ones are vertical and share offsetZ. Each grass collider's parent is scaled on z to plane z
	/// divided by a counter starting at 1, and the collider is moved to offsetZ.
	/// </summary>
	private void SpawnTriggerGrass()
	{
		this._lastriggerGrass = null;
		this._startCounttriggerGrass = 1;
		int triggerIndex = 0;
		if (base.transform.GetComponentInParent<TypeLayer>().startRotationLayer)
		{
			foreach (Transform grassCollider in this._grassTriggers)
			{
				float scaleZ = this._planeTr.localScale.z / this._startCounttriggerGrass;
				Transform parent = grassCollider.transform.parent;
				GameObject trigger = UnityEngine.Object.Instantiate(this._prefabTriggerGrass, this._planeTr.GetChild(0));
				trigger.tag = this._planeTr.GetChild(0).tag;
				TriggerGrass triggerGrass = trigger.GetComponent<TriggerGrass>();
				triggerGrass._systemCuteGrass = this;
				parent.localScale = new Vector3(parent.localScale.x, parent.localScale.y, scaleZ);
				trigger.transform.localScale = new Vector3(1f, 1f, 1f);
				// Offset from -1 grows with the counter: with scaleZ = 1.5 and counter 2, the offset is
				// -1 + 2 * 0.5025 = 0.005.
				float offsetZ = -1f + this._startCounttriggerGrass * (scaleZ * 0.1f * 3.35f);
				// Only the first trigger, at index 0, sits at x 170 and z 0.35 and cuts
				// horizontally, and only the second shows its first child.
				trigger.transform.localPosition = new Vector3((triggerIndex == 0) ? 170f : 0f, 120f, (triggerIndex == 0) ? 0.35f : offsetZ);
				triggerGrass.type = ((triggerIndex == 0) ? CutType.Horizontal : CutType.Vertical);
				triggerGrass.transform.GetChild(0).gameObject.SetActive(triggerIndex == 1);
				// Indexes _grassTriggers by triggerIndex, which matches the loop position because
				// triggerIndex starts at 0 and rises once per item.
				this._grassTriggers[triggerIndex].transform.localPosition = new Vector3(this._grassTriggers[triggerIndex].transform.localPosition.x, this._grassTriggers[triggerIndex].transform.localPosition.y, offsetZ);
				this._lastriggerGrass = trigger;
				this._startCounttriggerGrass++;
				triggerIndex++;
			}
		}
		else
		{
			foreach (Transform grassCollider in this._grassTriggers)
			{
				// The counter cancels in offsetZ here as well. With plane z 1 and round 1, counter
				// 1 gives scaleZ 1.2 and offset 0.2 + 1 × 0.402 = 0.602, and counter 2 gives
				// scaleZ 0.6 and the same 0.602.
				float scaleZ = (this._planeTr.localScale.z + 0.2f) / this._startCounttriggerGrass;
				Transform parent = grassCollider.transform.parent;
				GameObject trigger = UnityEngine.Object.Instantiate(this._prefabTriggerGrass, this._planeTr.GetChild(0));
				trigger.tag = this._planeTr.GetChild(0).tag;
				TriggerGrass triggerGrass = trigger.GetComponent<TriggerGrass>();
				triggerGrass._systemCuteGrass = this;
				parent.localScale = new Vector3(parent.localScale.x, parent.localScale.y, scaleZ);
				trigger.transform.localScale = new Vector3(1f, 1f, 1f);
				float offsetZ = ((this.CurrentCountGame == 1f) ? 0.2f : 0.1f) + this._startCounttriggerGrass * (scaleZ * 0.1f * 3.35f);
				trigger.transform.localPosition = new Vector3((triggerIndex == 0) ? 170f : 0f, 120f, (triggerIndex == 0) ? 0.35f : offsetZ);
				triggerGrass.type = ((triggerIndex == 0) ? CutType.Horizontal : CutType.Vertical);
				triggerGrass.transform.GetChild(0).gameObject.SetActive(triggerIndex == 1);
				this._grassTriggers[triggerIndex].transform.localPosition = new Vector3(this._grassTriggers[triggerIndex].transform.localPosition.x, this._grassTriggers[triggerIndex].transform.localPosition.y, offsetZ);
				this._lastriggerGrass = trigger;
				this._startCounttriggerGrass++;
				triggerIndex++;
			}
		}
	}

	/// <summary>
	/// One cut of the grass, as a collider passes a grass trigger.
	/// </summary>
	public void SetGrass()
	{
		this.CuttFieldStart();
	}

	public void RemoveTriggerGrass(Transform item)
	{
		item.gameObject.SetActive(false);
	}

	/// <summary>
	/// The children of _parentCollidersGrass are destroyed at the end of the frame, so the shrink
	/// that follows runs while they are still present.
	/// </summary>
	public void CuttField()
	{
		for (int i = 0; i < this._parentCollidersGrass.transform.childCount; i++)
		{
			UnityEngine.Object.Destroy(this._parentCollidersGrass.transform.GetChild(i).gameObject);
		}
		this.CuttFieldStart();
	}

	/// <summary>
	/// Each pass divides every grass collider's scale by CurrentCountGame × 10. In round 1 a z
	/// scale of 1 becomes 0.1, and _startSize.z drops by 0.001 for each collider plus once more
	/// after the loop.
	/// </summary>
	public void CuttFieldStart()
	{
		foreach (Transform grassCollider in this._grassTriggers)
		{
			this._startSize = new Vector3(this._startSize.x, this._startSize.y, this._startSize.z - 0.01f / (this.CurrentCountGame * 10f));
			this._field.transform.localPosition = this._startSize;
			grassCollider.localScale = grassCollider.localScale / (this.CurrentCountGame * 10f);
		}
		// This fixed position replaces the per-collider positions set in the loop above, while
		// _startSize keeps its lowered z.
		this._field.transform.localPosition = new Vector3(0f, 120f, -0.10815f);
		this._startSize = new Vector3(this._startSize.x, this._startSize.y, this._startSize.z - 0.01f / (this.CurrentCountGame * 10f));
		// Only the first collider is decided here when its z scale is above 0.8: the loop returns
		// at once, adding frame time to the timer while it is under 5.
		for (int i = 0; i < this._grassTriggers.Count; i++)
		{
			if (this._grassTriggers[i].localScale.z > 0.8f && this._startGamebeforeRespawn < 5f)
			{
				this._startGamebeforeRespawn += Time.deltaTime;
				return;
			}
			else if (this._grassTriggers[i].localScale.z > 0.8f && this._startGamebeforeRespawn >= 5f)
			{
				return;
			}
			else
			{
				this._bfMowingUI.mowingField.enabled = false;
				// index picks the _spawnHay child. If it is already shown the method stops, and
				// otherwise it is shown and later colliders are checked, except in round 1 at i 1
				// with index 1.
				if (this._spawnHay.GetChild(this.index).gameObject.activeInHierarchy)
				{
					return;
				}
				this._spawnHay.GetChild(this.index).gameObject.SetActive(true);
				if (this.CurrentCountGame == 1f && i == 1 && this.index == 1)
				{
					return;
				}
			}
		}
	}

	public bool Respawnlawn()
	{
		// An empty _grassTriggers also gives true, since a count of 0 is at least 0.
		return this._grassTriggers.FindAll((Transform t) => t.localScale.z > 0.8f).Count >= this._grassTriggers.Count;
	}

	/// <summary>
	/// Round counter: Start branches on 0 and 2 and then adds 1, and CuttFieldStart divides by ten
	/// times this value.
	/// </summary>
	public float CurrentCountGame { get; set; }

	public void SaveCurrentGame()
	{

	}

	public bool IsReady;

	[SerializeField]
	private GameObject _textCutt;

	[SerializeField]
	private Transform _parentCollidersGrass;

	[SerializeField]
	private BF_MowingUI _bfMowingUI;

	[SerializeField]
	private GameObject _prefaHay;

	[SerializeField]
	private Transform _parentHay;

	[SerializeField]
	private PointRoom _pointRoom;

	[SerializeField]
	private float countHayOnField;

	[SerializeField]
	private int index;

	[SerializeField]
	private Transform _movingTool;

	[SerializeField]
	private Transform _spawnHay;

	[SerializeField]
	private InventorySystem _inventorySystem;

	private TakeHayState _takeHayState;

	private _Core.Scripts.StateMachine.TakeLawnMovesState _takeLawnMovesState;

	
	[SerializeField]
	private List<Transform> _grassTriggers;

	
	/// <summary>
	/// Seconds counted by CuttFieldStart while a collider is still large, capped by its check
	/// against 5.
	/// </summary>
	[SerializeField]
	private float _startGamebeforeRespawn;

	
	[SerializeField]
	private GameObject _prefabTriggerGrass;

	
	[SerializeField]
	private Transform _planeTr;

	[Header("Field type")]
	[SerializeField]
	private GameObject _field;

	[SerializeField]
	private GameObject _lastField;

	public SpaceFieldQueue _spaceFieldQueue;

	private Vector3 _startSize;

	private MeshRenderer _fieldClone;

	private int _lastSpawnIndexStraw;

	private GameObject _lastriggerGrass;

	private int _startCounttriggerGrass;

	private float startSize;
}
