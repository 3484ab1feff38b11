/// <summary>
/// Heuristic choices, in which Manhattan is zero and the default and None comes last.
/// </summary>
public enum Heuristic
{
	Manhattan,
	DiagonalManhattan,
	Euclidean,
	None
}
