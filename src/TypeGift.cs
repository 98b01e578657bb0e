/// <summary>
/// Two gift types; CupFull is 0 and so is the default.
/// </summary>
public enum TypeGift
{
    CupFull,
    Golfhay
}
