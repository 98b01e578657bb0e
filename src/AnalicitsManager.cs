/*
 * Declares private fields for an event name and a string-keyed parameter map.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnalicitsManager : MonoBehaviour
{
	private string eventName;

	private Dictionary<string, object> parameters;
}
