/*
 * Contract for an object that asks for paths: it reports its radius and AttributeMask, and it
 * receives a PathResult through ConsumePathResult.
 */
namespace Apex.PathFinding
{
	public interface INeedPath
	{
		float radius { get; }

		Common.AttributeMask attributes { get; }

		void ConsumePathResult(PathResult result);
	}
}
