/*
 * Serializable save record with one field, the amount of money.
 */
using System;

[Serializable]
public class SaveProgress
{
	public int money;
}
