/// <summary>
/// Path logging levels, in which None is zero and so the default.
/// </summary>
public enum PathLog
{
	None,
	Normal,
	Heavy,
	InGame,
	OnlyErrors
}
