using Kamgam.PBWind;
using UnityEngine;
using UnityEngine.AI;

public class TriggerGrass : MonoBehaviour
{
    public SystemCuteGrass _systemCuteGrass;
    
    private void Start()
    {
    }

    /// <summary>
    /// Any collider entering, not only the player, calls SetGrass.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        _systemCuteGrass.SetGrass();
    }
}
