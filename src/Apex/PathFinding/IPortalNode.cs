/*
 * Path node that is also a grid cell and a positioned object, tied to a GridPortal and to a
 * partner portal node. Its cost and heuristic queries each take an IMoveCost provider, and Execute
 * moves a unit through the portal.
 */
using System;
using Apex.PathFinding.MoveCost;
using Apex.WorldGeometry;
using UnityEngine;

namespace Apex.PathFinding
{
	public interface IPortalNode : IPathNode, IGridCell, IPositioned
	{
		GridPortal portal { get; }

		IPortalNode partner { get; }

		int GetHeuristic(IPathNode goal, IMoveCost moveCostProvider);

		/// <summary>
		/// Unlike the overload above, which takes only the goal, this one also takes an explicit
		/// node to measure from.
		/// </summary>
		int GetHeuristic(IPathNode node, IPathNode goal, IMoveCost moveCostProvider);

		int GetCost(IPositioned from, IPositioned to, IMoveCost costProvider);

		/// <summary>
		/// Takes the unit's Transform, a destination and an Action to call when complete, and
		/// returns an IGrid.
		/// </summary>
		IGrid Execute(Transform unit, IPositioned to, Action callWhenComplete);
	}
}
