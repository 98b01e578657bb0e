/*
 * Every frame, after other updates, points this object's forward along the main camera's forward.
 */
using UnityEngine;

public class LookAtCam : MonoBehaviour
{
    
    Transform _cam;

    void Start()
    {
        _cam = Camera.main.transform;
    }

    void LateUpdate()
    {
        transform.forward = _cam.forward;
    }
}
