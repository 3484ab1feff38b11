/*
 * Receives an IPathRequest so the implementer can set path finder options on it; the method
 * returns nothing, so any change is made on the request object itself.
 */
namespace Apex.PathFinding
{
	public interface IInjectPathFinderOptions
	{
		void InjectPathFinderOptions(IPathRequest request);
	}
}
