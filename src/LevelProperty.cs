/*
 * Component linking a scene object to a ValueQueueBeforePlace asset of queue counts.
 */
using _Core.Scripts.ScriptObject;
using UnityEngine;

public class LevelProperty : MonoBehaviour
{
	public ValueQueueBeforePlace valueQueueBeforePlace;
}
