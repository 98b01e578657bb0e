/// <summary>
/// Guest steps; holdingItem is 0, so it is the default value.
/// </summary>
public enum GuestState
{
    holdingItem,
    governessTakingItemFromShelf,
    governessComingTakeItemFromGuest,
    governessGoingToPos,
    goToDefaultPos
}
