/*
 * Holds a serialized effect object and switches it on when Active is called.
 */
using UnityEngine;

public class MaxFx : MonoBehaviour
{
    [SerializeField] private GameObject maxFxObject;

    public GameObject MaxFxObject => maxFxObject;

    public void Active()
    {
        MaxFxObject.SetActive(true);
    }
}
