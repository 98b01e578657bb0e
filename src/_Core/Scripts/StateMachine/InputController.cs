/*
 * A click flag that starts true; StopCheckClick clears it, and nothing here sets it back.
 */
namespace _Core.Scripts.StateMachine
{
    public static class InputController
    {
        public static bool isCheckClick = true;

        public static void StopCheckClick()
        {
            isCheckClick = false;
        }
    }
}
