/*
 * Factory contract that produces an IMoveCost provider through CreateMoveCostProvider.
 */
using Apex.PathFinding.MoveCost;

namespace Apex.PathFinding
{
	public interface IMoveCostFactory
	{
		IMoveCost CreateMoveCostProvider();
	}
}
