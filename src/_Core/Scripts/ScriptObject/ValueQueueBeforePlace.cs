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
	}
}
