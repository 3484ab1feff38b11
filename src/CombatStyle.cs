/// <summary>
/// Combat style choices, in which None is zero and so the default.
/// </summary>
public enum CombatStyle
{
	None,
	Aggressive,
	Supportive,
	Balanced
}
