/*
 * Exposes a golf stick reference and two public methods, Shoot and SpawnBall, for other code to
 * call.
 */
using UnityEngine;

public class Shootball : MonoBehaviour
{
    public GameObject _golfStic;
    public void Shoot()
    {
    }

    public void SpawnBall()
    {
    }
}
