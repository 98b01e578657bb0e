/*
 * Serializable record of one TypeGift; CupFull is the default.
 */
using System;

[Serializable]
public class NameData
{
    public TypeGift type;
}
