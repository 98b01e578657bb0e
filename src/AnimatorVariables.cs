/// <summary>
/// A static, not readonly, animator name that any code can reassign for all users.
/// </summary>
public static class AnimatorVariables
{
    public static string pickUp = "PickUp";
}
