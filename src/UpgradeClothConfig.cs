/*
 * Asset with cloth upgrade prices per step, one upgrade price and a level.
 */
using UnityEngine;

[CreateAssetMenu]
public class UpgradeClothConfig : ScriptableObject
{
	public int[] priceUpgradeCloth;

	public int upgradePrice;

	public int level;
}
