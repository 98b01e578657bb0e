/// <summary>
/// Kinds of room point, numbered 0 to 20 in listed order; inserting or reordering members shifts
/// serialized values.
/// </summary>
public enum TypePointRoom
{
	SpaceCashRegister,
	SpaceFoots,
	SpaceFootsReception,
	SpaceFootsReceptionToSticks,
	SpaceFootsReceptionToGolf,
	SpaceGolfReceptionToGame,
	SpaceGolfSticks,
	SpaceGolfSticksReception,
	SpaceGolfField,
	SpaceGolfGameField,
	SpaceBin,
	BuyPlaysment,
	StartGameGolf,
	Upgrade,
	Divan,
	BankManger,
	ClothPlace,
	BossTable,
	GolfFiield,
	Throne,
	ExitRoom
}
