/*
 * Static fields that any code reads and writes. They begin at default values, and nothing here
 * resets them.
 */
using _Core.Scripts.StateMachine;

namespace Core.GeneralData
{
    public static class GeneralData
    {
        public static TakeHayState CurrentHayCuttingState;
        public static TakeLawnMovesState CurrentLawnMovesCuttingState;
        public static GameState BallCreateStateGame;
        public static int CurrentObjectCooldown;
    }
}
