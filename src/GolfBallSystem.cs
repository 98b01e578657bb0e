using DG.Tweening;
using UnityEngine;

public class GolfBallSystem : MonoBehaviour
{
    /// <summary>
    /// Flies the ball to the target in an arc of the given height over the given time.
    /// </summary>
    public void Shoot(float duration, float height, Vector3 target, TweenCallback onComplete)
    {
        transform.DOJump(target, height, 1, duration).OnComplete(onComplete);
    }
}
