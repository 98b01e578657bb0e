/*
 * Serializable wrapper around a list of materials, editable as one Inspector field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MatsForGuest
{
	public List<Material> materials;
}
