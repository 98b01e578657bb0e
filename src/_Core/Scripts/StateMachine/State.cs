/*
 * Abstract component base whose subclasses implement start, end and put handlers, each given a
 * PointRoom.
 */
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
	public abstract class State : MonoBehaviour
	{
		public abstract void StartState(PointRoom pointRoom);

		public abstract void EndState(PointRoom pointRoom);

		public abstract void PutState(PointRoom pointRoom);
	}
}
