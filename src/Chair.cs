/*
 * Scene component exposing a chair's busy flag, sit pivot, stick object and animator.
 */
using UnityEngine;

public class Chair : MonoBehaviour
{
	public bool busy;

	public Transform pivotForSit;

	public GameObject StickPos;

	public Animator animator;
}
