/*
 * Component holding three queue start transforms: foot, sticks and golf field.
 */
using UnityEngine;

public class GuestMoveToPath : MonoBehaviour
{
	public Transform startQueueFoot;

	public Transform startQueueSticks;

	public Transform startQueueGolfField;
}
