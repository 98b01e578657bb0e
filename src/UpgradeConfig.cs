using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class UpgradeConfig : ScriptableObject
{
	/// <summary>
	/// These are four separate lists, and each UpgradeItem pairs a float multiplier with an int
	/// cost.
	/// </summary>
	public List<UpgradeItem> UpgradeSpeed;

	public List<UpgradeItem> MaxGolfSticks;

	public List<UpgradeItem> MoneyForEnter;

	public List<UpgradeItem> MoneyForGreenCloth;

	/// <summary>
	/// Every upgrade step in one list, indexed by the sum of the levels.
	/// </summary>
	public List<UpgradeItem> upgradeItems;
}
