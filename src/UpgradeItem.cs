/*
 * One upgrade step: value multiplier, cost and the index of the following step.
 */
using System;

[Serializable]
public class UpgradeItem
{
	public float valueMultiplier;

	public int cost;

	public int nextUpgradeIndex;
}
