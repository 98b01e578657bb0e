/*
 * Holds a public list of parameterless Unity callbacks; the list starts null until assigned.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public class EventDivan
{
	public List<UnityAction> _actions;
}
