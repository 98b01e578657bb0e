/// <summary>
/// Single-value enum, so idle is also the default of any field of this type.
/// </summary>
public enum CashierSystemState
{
    idle
}
