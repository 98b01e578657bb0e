/*
 * Serializable bundle of a GameObject, its renderer and a list of related objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GreenSticRef
{
	public List<GameObject> _formObjects;

	public GameObject gameObject;

	public Renderer meshRenderer;
}
