/*
 * Gives other scripts read-only access to an inspector-assigned effect GameObject.
 */
using UnityEngine;

public class FullFx : MonoBehaviour
{
    [SerializeField] private GameObject fullFxObject;

    public GameObject FullFxObject => fullFxObject;
}
