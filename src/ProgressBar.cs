/*
 * Keeps a vertical offset, which falls back to 1.25 when unset, and caches the main camera at
 * Start.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    [SerializeField]
    private float offsetY;
    
    private Transform _player;

    private Camera _camera;
    private void Start()
    {
        if (offsetY == 0)
        {
            offsetY = 1.25f;
        }
        _camera = Camera.main;
    }

    private void FixedUpdate()
    {
    }
}
