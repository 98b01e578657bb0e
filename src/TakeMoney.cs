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

	/// <summary>
	/// Fills PosSpaces with grid cell centres around the origin; PosSpaces must be set before
	/// Awake, because it is only appended to here.
	/// </summary>
	private void SpawnObjectsInRowAndWidth()
	{
		for (int i = 0; i < this.numberOfObjectsZ; i++)
		{
			for (int j = 0; j < this.numberOfObjectsX; j++)
			{
				// With 4 columns and spacing 1, x goes -1.5, -0.5, 0.5, 1.5.
				Vector3 vector = new Vector3(((float)j + 0.5f - (float)this.numberOfObjectsX / 2f) * this.objectSpacingX, 0f, ((float)i + 0.5f - (float)this.numberOfObjectsZ / 2f) * this.objectSpacingZ);
				this.PosSpaces.Add(vector);
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		
	}

	/// <summary>
	/// Places each new pack in the next grid cell and starts a new layer, raised by objectSpacingY,
	/// once a layer is full.
	/// </summary>
	public void SpawnMoney()
	{
		// Cell number inside the current layer; with a 2 x 3 grid, pack 7 is in cell 1 of layer 1.
		int num = this.moneyPacks.Count % (this.numberOfObjectsZ * this.numberOfObjectsX);
		int num2 = (this.numberOfObjectsZ * this.numberOfObjectsX - 1) / 2;
		// Layer number; integer division means a layer rises only after it holds all X * Z packs.
		this.Row = this.moneyPacks.Count / (this.numberOfObjectsZ * this.numberOfObjectsX);
		Vector3 vector = new Vector3(((float)num % (float)this.numberOfObjectsX + 0.5f - (float)this.numberOfObjectsX / 2f) * this.objectSpacingX, 0f + (float)this.Row * this.objectSpacingY, ((float)(num / this.numberOfObjectsX) + 0.5f - (float)this.numberOfObjectsZ / 2f) * this.objectSpacingZ);
		GameObject original = this.objectPrefab;
		Transform moneyTransformCounter = this.moneyTransformCounter;
		GameObject gameObject = UnityEngine.Object.Instantiate(original, new Vector3(moneyTransformCounter.transform.position.x, moneyTransformCounter.transform.position.y + (float)this.Row, moneyTransformCounter.transform.position.z), Quaternion.identity, moneyTransformCounter);
		gameObject.GetComponent<MoneyObject>().Root = this;
		// The spawn position above is replaced by this local grid position.
		gameObject.transform.localPosition = vector;
		gameObject.transform.localRotation = Quaternion.identity;
		this.moneyPacks.Add(gameObject.transform);
	}

	/// <summary>
	/// Returns the next pack position and advances; it throws once CurrentIndex reaches
	/// moneyPacks.Count.
	/// </summary>
	public Vector3 GetCurrentPosMoney()
	{
		Vector3 position = this.moneyPacks[this.CurrentIndex].position;
		this.CurrentIndex++;
		return position;
	}

	/// <summary>
	/// async void: errors in here are not passed back to the caller, and the caller cannot wait for
	/// it to finish.
	/// </summary>
	public async void CollectResources()
	{
		List<Transform>.Enumerator enumerator = this.moneyPacks.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Transform res = enumerator.Current;
				using (this._moneyUifx = new MoneyUIFX(MouseDetectionSystem.Instance.Camera, 120, countMoney: GeneralData.CurrentObjectCooldown * 30, res: res, type: RewardType.Butcher))
				{
					res.GetComponent<MoneyObject>().rb.AddForce(new Vector3(0f, 100f, 1000f));
					await Task.Yield();
				}
			}
		}
		finally
		{
			enumerator.Dispose();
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
