using UnityEngine;

namespace _Core.Scripts.ScriptObject
{
	[CreateAssetMenu]
	public class ValueQueueBeforePlace : ScriptableObject
	{
		/// <summary>
		/// These three counts are independent ints, and each starts at 0 in a new asset.
		/// </summary>
		public int CountInFrontHousePlacement;

		public int CountInFrontFootPlacement;

		public int CountInFrontSticksPlacement;

		/// <summary>
		/// The cell a farm queue counts in: 0 house, 1 foot, 2 sticks.
		/// </summary>
		public int defaultFarm;

		public int TryFindValueCell(int cell)
		{
			return cell switch
			{
				0 => CountInFrontHousePlacement,
				1 => CountInFrontFootPlacement,
				2 => CountInFrontSticksPlacement,
				_ => 0
			};
		}
	}
}
