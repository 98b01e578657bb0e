/// <summary>
/// Two static tag strings, not readonly, so any code can change them.
/// </summary>
public static class ConstantString
{
    public static string hayTag = "Hay";
    public static string titleTagFlagCenter = "FlagCenter";
}
