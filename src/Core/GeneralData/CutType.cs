/*
 * Two cut directions; Horizontal is 0 and so is the default.
 */
namespace Core.GeneralData
{
    public enum CutType
    {
        Horizontal,
        Vertical
    }
}
