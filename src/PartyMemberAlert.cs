/// <summary>
/// Party member alert kinds, in which NONE is zero and so the default.
/// </summary>
public enum PartyMemberAlert
{
	NONE,
	DANGER,
	IDLE,
	ATTACKING,
	MOVEMENT,
	CRAFTING
}
