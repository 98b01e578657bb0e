/*
 * Serializable kick counter, starting at 0.
 */
using System;

namespace UI.Game
{
    [Serializable]
    public class SystemGameFoot
    {
        public int totalKicks;
    }
}
