/*
 * Registers itself as the static Instance in Start and exposes the camLawnMover object.
 */
using UnityEngine;

public class CamerasRef : MonoBehaviour
{
    public static CamerasRef Instance;
    public GameObject camLawnMover;

    private void Start()
    {
        Instance = this;
    }
}
