/*
 * Serializable record of one integer id, of the kind GolfFieldSystem lists.
 */
using System;

[Serializable]
public class GolfModel
{
    public int Id;
}
