/*
 * Contract that takes an Action and runs it on the main thread through ExecuteOnMainThread.
 */
using System;

namespace Apex.LoadBalancing
{
	public interface IMarshaller
	{
		void ExecuteOnMainThread(Action a);
	}
}
