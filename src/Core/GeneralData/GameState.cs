/*
 * Enum with one value, start, which is also its default.
 */
namespace Core.GeneralData
{
    public enum GameState
    {
        start
    }
}
