/*
 * Single-method contract that takes one IPathRequest and returns an IPathRequest from
 * ResolveDirectPath.
 */
namespace Apex.PathFinding
{
	public interface IDirectPather
	{
		IPathRequest ResolveDirectPath(IPathRequest req);
	}
}
