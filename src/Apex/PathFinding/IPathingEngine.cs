/*
 * Processes an IPathRequest either in one call or as an IEnumerator that can be stepped, for
 * example by a Unity coroutine.
 */
using System.Collections;

namespace Apex.PathFinding
{
	public interface IPathingEngine
	{
		void ProcessRequest(IPathRequest request);

		IEnumerator ProcessRequestCoroutine(IPathRequest request);
	}
}
