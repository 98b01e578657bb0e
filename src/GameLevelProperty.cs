/*
 * Per-level asset of field and stick prices, field capacity and respawn count.
 */
using UnityEngine;

[CreateAssetMenu]
public class GameLevelProperty : ScriptableObject
{
	public int[] pricesField;

	public int capacityEveryField;

	public int respawnLawnEveryGame;

	public int[] stickMangersPrices;

	/// <summary>
	/// Packs only the two price arrays; capacity and respawn values are left out.
	/// </summary>
	public LevelData LevelDatum()
	{
		return new LevelData
		{
			_stickMangersPrices = stickMangersPrices,
			_spacePrices = pricesField
		};
	}
}
