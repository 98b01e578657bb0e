using UnityEngine;

public class ScoreSystem : MonoBehaviour
{
    public int farmCount;

    /// <summary>
    /// Counts one delivered item on the farm.
    /// </summary>
    public void EarnToFarmUI(Transform item)
    {
        farmCount++;
    }
}
