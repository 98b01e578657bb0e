using DG.Tweening;
using UnityEngine;

public class ToolManager : MonoBehaviour
{
    public static ToolManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Pops the target up by a fifth and back.
    /// </summary>
    public void ActiveAnim(Transform target)
    {
        var scale = target.localScale;
        target.DOScale(scale * 1.2f, 0.15f).OnComplete(() => target.DOScale(scale, 0.15f));
    }
}
