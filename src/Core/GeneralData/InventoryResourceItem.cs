/*
 * Serializable holder for one inventory count, with no bounds on it.
 */
using System;

namespace Core.GeneralData
{
    [Serializable]
    public class InventoryResourceItem
    {
        public int countInInventory;
    }
}
