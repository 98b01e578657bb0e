/*
 * Calls SetGrass on the linked grass system whenever any collider enters this trigger; _StartItem
 * switches the object back on.
 */
using Core.GeneralData;
using UnityEngine;

public class TriggerGrass : MonoBehaviour
{
    public SystemCuteGrass _systemCuteGrass;
    public CutType type;
    
    private void Start()
    {
    }

    public void _StartItem()
    {
        gameObject.SetActive(true);
    }

    private void OnTriggerEnter(Collider other)
    {
        _systemCuteGrass.SetGrass();
    }
}
