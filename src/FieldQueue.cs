/*
 * Serializable wrapper around a list of Guest objects, stored as one field.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class FieldQueue
{
	public List<Guest> guestsWaitGolfField;
}
