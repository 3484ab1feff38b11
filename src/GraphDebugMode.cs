/// <summary>
/// Graph debug display modes, in which Areas is zero and so the default.
/// </summary>
public enum GraphDebugMode
{
	Areas,
	G,
	H,
	F,
	Penalty,
	Connections,
	Tags
}
