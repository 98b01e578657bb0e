using DG.Tweening;
using UnityEngine;

public class TriggerAnimation : MonoBehaviour
{
    [SerializeField] private float maxScale;
    [SerializeField] private float maxScaleTime;
    [SerializeField] private float endScaleTime;

    private void OnEnable()
    {
        // Kill the earlier tween and reset first, so each re-enable pops from normal size.
        transform.DOKill();
        transform.localScale = Vector3.one;
        transform.DOScale(maxScale, maxScaleTime).OnComplete(() =>
        {
            transform.DOScale(Vector3.one, endScaleTime);
        });
    }
}
