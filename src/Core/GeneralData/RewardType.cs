/*
 * Enum with one reward type, Butcher, which is also its default.
 */
namespace Core.GeneralData
{
    public enum RewardType
    {
        Butcher
    }
}
