/*
 * Finds where an item or a hay item should go among slot transforms arranged in rows. It returns a
 * SpaceForItem holding the position, the slot and any reusable item already there. Items go to
 * _row1 unless it has exactly eight children, in which case they go to _row2. ResetAllInvent puts
 * the items in the hay and second rows back at their slot origins.
 */
using System.Collections.Generic;
using Core.GeneralData;
using UnityEngine;

public class InventorySystem : MonoBehaviour
{
    /// <summary>
    /// row is the slot found. itemRef is set only when that slot already holds a full cup or an
    /// idle hay item.
    /// </summary>
    [System.Serializable]
    public class SpaceForItem
    {
        public Vector3 pos;
        public Transform row;
        public Item itemRef;
    }

    [SerializeField]
    private float sizeRow;
    [SerializeField]
    private Transform _row1;
    [SerializeField]
    private Transform _row2;
    public Transform _rowForHay;
    public List<InventoryResourceItem> inventoryResourceItems;

    public SpaceForItem GetPosItem()
    {
            // The choice depends on how many direct children _row1 has. Any count other than eight
            // searches _row1, and exactly eight searches _row2.
            if(_row1.childCount != 8)
            {
                // Returns the world position of the first empty slot or the first slot holding a
                // full cup, whichever comes first.
                foreach (Transform row in _row1)
                {
                    if(row.childCount == 0)
                    {
                        return new SpaceForItem()
                        {
                            pos = row.position,
                            row = row,
                            itemRef = null
                        };
                    }
                    else if (row.childCount > 0)
                    {
                        // The first child of every occupied slot must carry an Item.
                        if (row.GetChild(0).GetComponent<Item>().NameData.type == TypeGift.CupFull)
                        {
                            return new SpaceForItem()
                            {
                                pos = row.GetChild(0).transform.position,
                                row = row,
                                itemRef = row.GetChild(0).GetComponent<Item>(),
                            };
                        }
                    }
                }

                // When no slot qualifies, the row itself is returned. Its position is a local
                // position, while the found slots return world positions.
                return new SpaceForItem()
                {
                    pos = _row1.localPosition,
                    row = _row1,
                    itemRef = null,
                };

            }
            else
            {
                foreach (Transform row in _row2)
                {
                    if(row.childCount == 0)
                    {
                        return new SpaceForItem()
                        {
                            pos = row.position,
                            row = row,
                            itemRef = null
                        };
                    }
                    else if (row.childCount > 0)
                    {
                        if (row.GetChild(0).GetComponent<Item>().NameData.type == TypeGift.CupFull)
                        {
                            return new SpaceForItem()
                            {
                                pos = row.GetChild(0).transform.position,
                                row = row,
                                itemRef = row.GetChild(0).GetComponent<Item>(),
                            };;
                        }
                    }
                }

                return new SpaceForItem()
                {
                    pos = _row2.localPosition,
                    row = _row2,
                    itemRef = null,
                };
            }       
    }

    public SpaceForItem GetPosHay()
    {
        // Slots are scanned in order. A slot holding a non-hay item returns Vector3.zero with no
        // item. A slot whose hay is being dragged ends the scan at the fallback, so for slots
        // [dragged hay, empty] the empty slot is never reached.
        foreach(Transform hayrow in _rowForHay)
        {
            if(hayrow.childCount == 0)
            {
                return new SpaceForItem()
                {
                    pos = hayrow.position,
                    row = hayrow,
                    itemRef = null

                };
            }
            if(hayrow.childCount > 0)
            {
                if(hayrow.GetChild(0).GetComponent<Item>().NameData.type != TypeGift.Golfhay)
                {
                    return new SpaceForItem()
                    {
                        pos = Vector3.zero,
                        row = hayrow,
                        itemRef = null
                    };    
                }
                else if(hayrow.GetChild(0).GetComponent<Item>().NameData.type == TypeGift.Golfhay)
                {
                    var it = hayrow.GetChild(0).GetComponent<Item>();
                    if(it.IsDrag == false)
                    {
                        return new SpaceForItem()
                        {
                            row = hayrow,
                            pos = it.transform.position,
                            itemRef = it
                        };
                    }
                    break;
                }
            }
        }

            return new SpaceForItem()
            {
                pos = _rowForHay.localPosition,
                row = _rowForHay,
                itemRef = null,
            };

    }


    /// <summary>
    /// Only the hay row and the second row are reset. Items in _row1 keep their local positions.
    /// </summary>
    public void ResetAllInvent() 
    {
        foreach (Transform item in _rowForHay)
        {
            foreach (Transform item2 in item)
            {
                item2.localPosition = Vector3.zero;
            }
        }
        
        foreach (Transform item in _row2)
        {
            foreach (Transform item2 in item)
            {
                item2.localPosition = Vector3.zero;
            }
        }
    }
}
