/*
 * Pops this object up 3 units while scaling it and a start text to full size, holds for a second,
 * then shrinks the text and destroys the object.
 */
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;

public class MoneyStart : MonoBehaviour
{
    [SerializeField]
    private GameObject _textStart;

    private async void Start()
    {
        // Waits about 10 ms before reading the position the tween starts from.
        await Task.Delay(10);
        var pos = transform.position;
        var seg = DOTween.Sequence();
        seg.Append(transform.DOMoveY(pos.y + 3f, 0.25f))
            .Join(transform.DOScale(Vector3.one, 0.15f))
            .Join(_textStart.transform.DOScale(Vector3.one, 0.15f))
            .AppendInterval(1).SetDelay(0.3f)
            .Append(_textStart.transform.DOScale(Vector3.zero, 0.2f)).OnComplete(() => Destroy(gameObject));
    }
}
