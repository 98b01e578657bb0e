/*
 * Four item kinds; Other is 0 and so is the default.
 */
namespace _Core.Scripts.StateMachine
{
    public enum ItemsType
    {
        Other,
        Case,
        Cam,
        Battery
    }
}
