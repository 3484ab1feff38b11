/*
 * Disposable path service contract that queues IPathRequest objects, with an overload that also
 * takes an int priority.
 */
using System;

namespace Apex.PathFinding
{
	public interface IPathService : IDisposable
	{
		void QueueRequest(IPathRequest request);

		void QueueRequest(IPathRequest request, int priority);
	}
}
