/*
 * Serializable bag holding a PlayerManager, reached through GameSystemController.
 */
using System;

namespace Managers
{
    [Serializable]
    public class AllMyParams
    {
        public PlayerManager playerManager;
    }
}
