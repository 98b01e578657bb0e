/*
 * When its first child is inactive and its room's zone is unlocked, spawns the AddObjects prefab
 * at this transform's sibling index ten units up, shows the child and marks the slot busy.
 * ActivateTrigger also calls Busy.
 */
using UnityEngine;

public partial class ItemSave : MonoBehaviour
{
	private void Start()
	{
		if (!base.transform.GetChild(0).gameObject.activeSelf)
		{
			if (this._pointRoom.ZoneUnlock.Length == 0)
			{
				// An empty array becomes two entries with only zone 0 unlocked, so a room with ID
				// 0 spawns its object.
				this._pointRoom.ZoneUnlock = new bool[2];
				this._pointRoom.ZoneUnlock[0] = true;
			}
			if (this._pointRoom.ZoneUnlock[this._pointRoom.ID])
			{
				this._pointRoom.EssenceObject = UnityEngine.Object.Instantiate<GameObject>(Singletone<ParkEssencePriceSystem>.Instance.AddObjects[base.transform.GetSiblingIndex()], base.transform);
				this._pointRoom.EssenceObject.transform.localPosition = new Vector3(0f, 10f, 0f);
				base.transform.GetChild(0).gameObject.SetActive(true);
				this.Busy();
			}
		}
	}

	[SerializeField]
	private PointRoom _pointRoom;

	public bool busy;

	public void Busy()
	{
		this.busy = true;
	}
}
