/*
 * Asset of global tuning values for guest spacing, item speeds, money stacking, prices and error
 * margins.
 */
using UnityEngine;

[CreateAssetMenu]
public class WorldSetting : ScriptableObject
{
	public float distanceBetweenGuests;

	/// <summary>
	/// Header attributes only group fields in the Inspector and do not change any value.
	/// </summary>
	[Header("ItemGetter")]
	public float speedTakeitems;

	[Header("InFrontField")]
	public float _timeScaleInFrontFieldLawnMoves;

	[Header("Other")]
	public float speedOnSpline;

	public float spaceBeetwenitemsMoney;

	public float spaceBeetwenitemsGolf;

	public int RowMoney;

	public int LayMoney;

	[Header("Price")]
	public float speedPriceLess;

	[Header("Margin")]
	public int marginError;

	public int spawnStrawEveryGrassCutt;

	public int spaceBeetwenitemsStraw;
}
