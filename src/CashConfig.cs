/*
 * Holds starting money and money-pack counts as a creatable Unity asset.
 */
using UnityEngine;

[CreateAssetMenu]
public class CashConfig : ScriptableObject
{
	public int startMoney;

	public int startVisualPackMoneyCount;

	public int countMoneyInOnePackMoney;
}
