/*
 * Enum with one item type, Pad, which is also its default.
 */
namespace _Core.Scripts.Data
{
    public enum ItemType
    {
        Pad
    }
}
