/*
 * Selects the pathing engine, Astar or JumpPointSearch; Astar is zero and so the default.
 */
namespace Apex.PathFinding
{
	public enum PathingEngineType
	{
		Astar,
		JumpPointSearch
	}
}
