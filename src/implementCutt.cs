/*
 * A MonoBehaviour whose Start and Update hooks make no changes to the scene.
 */
using UnityEngine;

public class implementCutt : MonoBehaviour
{
    private void Start()
    {
    }
    private void Update()
    {
        
    }
}
