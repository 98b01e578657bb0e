using UnityEngine;

// Token: 0x0200003F RID: 63
public partial class ItemSave : MonoBehaviour
{
	// Token: 0x060001D1 RID: 465 RVA: 0x373C44 File Offset: 0x373C44
	private void Start()
	{
		// This only runs while the first child is inactive, meaning the item has not been spawned
		// yet.
		if (!base.transform.GetChild(0).gameObject.activeSelf)
		{
			if (this._pointRoom.ZoneUnlock.Length == 0)
			{
				// An empty unlock array becomes two entries with only index 0 unlocked.
				this._pointRoom.ZoneUnlock = new bool[2];
				this._pointRoom.ZoneUnlock[0] = true;
			}
			if (this._pointRoom.ZoneUnlock[this._pointRoom.ID])
			{
				// The prefab is chosen by this slot's sibling index.
				this._pointRoom.EssenceObject = UnityEngine.Object.Instantiate<GameObject>(Singletone<ParkEssencePriceSystem>.Instance.AddObjects[base.transform.GetSiblingIndex()], base.transform);
				this._pointRoom.EssenceObject.transform.localPosition = new Vector3(0f, 10f, 0f);
				base.transform.GetChild(0).gameObject.SetActive(true);
				this.Busy();
			}
		}
	}

	// Token: 0x040000C2 RID: 194
	[SerializeField]
	private PointRoom _pointRoom;

	public bool busy;

	public void Busy()
	{
		this.busy = true;
	}
}
