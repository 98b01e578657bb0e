/*
 * Two price arrays with no size or order checks; CheckTutorial carries fields with the same names.
 */
using System;

[Serializable]
public class LevelData
{
    public int[] _stickMangersPrices;
    public int[] _spacePrices;
}
