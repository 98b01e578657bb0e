/*
 * Upgrade step pairing an integer value with its cost, serializable for Inspector editing.
 */
using System;

[Serializable]
public class UpgradeItemInt
{
	public int value;

	public int cost;
}
