/*
 * Lays out money packs in a grid, stacking layers upward. Awake fills PosSpaces with the cell
 * centres of one layer. SpawnMoney places each new pack into the next free cell under
 * moneyTransformCounter. GetCurrentPosMoney hands out pack positions in order, and
 * CollectResources pushes each pack while running a money effect.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.GeneralData;
using UI.Game;
using UnityEngine;

public class TakeMoney : MonoBehaviour
{
	public int CurrentIndex { get; set; }

	public List<Transform> moneyPacks { get; private set; }

	private void Awake()
	{
		this.moneyPacks = new List<Transform>();
		this.SpawnObjectsInRowAndWidth();
	}

	private void SpawnObjectsInRowAndWidth()
	{
		for (int i = 0; i < this.numberOfObjectsZ; i++)
		{
			for (int j = 0; j < this.numberOfObjectsX; j++)
			{
				// Cells are centred on the origin: with numberOfObjectsX 3 and spacing 1, j values
				// 0, 1 and 2 give x of -1, 0 and 1. Positions are appended, so PosSpaces must
				// already exist.
				Vector3 position = new Vector3((j + 0.5f - this.numberOfObjectsX / 2f) * this.objectSpacingX, 0f, (i + 0.5f - this.numberOfObjectsZ / 2f) * this.objectSpacingZ);
				this.PosSpaces.Add(position);
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		
	}

	public void SpawnMoney()
	{
		// With a 2×2 grid the fifth pack, at count 4, gets cell 0 and Row 1, so it sits one
		// objectSpacingY above the first pack.
		int cell = this.moneyPacks.Count % (this.numberOfObjectsZ * this.numberOfObjectsX);
		this.Row = this.moneyPacks.Count / (this.numberOfObjectsZ * this.numberOfObjectsX);
		Vector3 position = new Vector3((cell % this.numberOfObjectsX + 0.5f - this.numberOfObjectsX / 2f) * this.objectSpacingX, this.Row * this.objectSpacingY, (cell / this.numberOfObjectsX + 0.5f - this.numberOfObjectsZ / 2f) * this.objectSpacingZ);
		GameObject moneyPack = UnityEngine.Object.Instantiate(this.objectPrefab, new Vector3(this.moneyTransformCounter.position.x, this.moneyTransformCounter.position.y + this.Row, this.moneyTransformCounter.position.z), Quaternion.identity, this.moneyTransformCounter);
		moneyPack.GetComponent<MoneyObject>().Root = this;
		// The local position replaces the spawn position given to Instantiate, placing the pack in
		// its grid cell.
		moneyPack.transform.localPosition = position;
		moneyPack.transform.localRotation = Quaternion.identity;
		this.moneyPacks.Add(moneyPack.transform);
	}

	public Vector3 GetCurrentPosMoney()
	{
		// CurrentIndex must stay below moneyPacks.Count, since each call reads the current pack
		// and then moves to the next.
		Vector3 position = this.moneyPacks[this.CurrentIndex].position;
		this.CurrentIndex++;
		return position;
	}

	public async void CollectResources()
	{
		// Each pack gets a MoneyUIFX worth CurrentObjectCooldown × 30 and an upward and forward
		// push. The effect is disposed when the using block ends after the yield, so moneyPacks
		// must not change while this loop resumes.
		foreach (Transform res in this.moneyPacks)
		{
			using (this._moneyUifx = new MoneyUIFX(MouseDetectionSystem.Instance.Camera, 120, countMoney: GeneralData.CurrentObjectCooldown * 30, res: res, type: RewardType.Butcher))
			{
				res.GetComponent<MoneyObject>().rb.AddForce(new Vector3(0f, 100f, 1000f));
				await Task.Yield();
			}
		}
	}

	public bool isTutor;

	
	public List<Vector3> PosSpaces;

	
	public int Row;

	
	[SerializeField]
	public GameObject objectPrefab;

	
	public GameObject moneySpritePref;

	
	public Transform moneyTransformCounter;

	
	public int numberOfObjectsX;

	
	public int numberOfObjectsZ;

	
	public float objectSpacingX;

	
	public float objectSpacingZ;

	
	public float objectSpacingY;

	
	private Camera _camera;

	private MoneyUIFX _moneyUifx;

	private bool _busy;

	public GameObject OpenObject;
}
