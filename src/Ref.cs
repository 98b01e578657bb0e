/*
 * Component referencing an active object, a disabled object and placement objects for the active
 * one.
 */
using UnityEngine;

public class Ref : MonoBehaviour
{
	public GameObject activeObject;

	public GameObject disabledObject;

	public GameObject[] placementForActive;
}
