/*
 * Serializable flag holder kept inside Score; the flag is false unless set.
 */
using System;

[Serializable]
public class LevelController
{
    public bool isTutorial;
}
