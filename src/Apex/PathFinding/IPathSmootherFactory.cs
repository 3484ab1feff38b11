/*
 * Factory contract that creates ISmoothPaths instances.
 */
namespace Apex.PathFinding
{
	public interface IPathSmootherFactory
	{
		ISmoothPaths CreateSmoother();
	}
}
