/*
 * On each enable, grows the object from zero to its current scale while it jumps once in place,
 * both over timeSpawn with one ease; disabling kills those tweens.
 */
using DG.Tweening;
using UnityEngine;

public class AnimSpawn : MonoBehaviour
{
    [SerializeField] private float timeSpawn;
    [SerializeField] private Ease _ease;
    [SerializeField] private float _jumpPower;
    
    private void Start()
    {
        
    }

    private void OnEnable()
    {
        transform.DOScale(transform.localScale, timeSpawn).SetEase(_ease).ChangeStartValue(Vector3.zero);
        transform.DOJump(transform.position, _jumpPower, 1, timeSpawn).SetEase(_ease);
    }

    private void OnDisable()
    {
        transform.DOKill();
    }
}
