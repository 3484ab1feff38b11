/*
 * Contract with one parameterless method, ReevaluateState, which implementers run to recompute
 * their state at runtime.
 */
using Apex;

namespace Apex
{
	public interface ISupportRuntimeStateChange
	{
		void ReevaluateState();
	}
}
