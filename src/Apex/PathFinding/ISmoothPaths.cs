/*
 * Builds a Path from a goal node, a maximum path length and the request being served.
 */
namespace Apex.PathFinding
{
	public interface ISmoothPaths
	{
		Path Smooth(IPathNode goal, int maxPathLength, IPathRequest request);
	}
}
