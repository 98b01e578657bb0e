/*
 * Serializable holder for one integer value.
 */
using System;

[Serializable]
public class ValuePlace
{
    public int Value;
}
