/*
 * Two task types; EasyRoms is 0 and so is the default.
 */
namespace _Core.Scripts.StateMachine
{
    public enum TaskInGameType
    {
        EasyRoms,
        StickGolfs
    }
}
