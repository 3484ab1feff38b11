/*
 * Delegate that takes a unit GameObject, its current destination and a Path, and returns a Path.
 */
using Apex.WorldGeometry;
using UnityEngine;

namespace Apex.PathFinding
{
	public delegate Path ReplanCallback(GameObject unit, IPositioned currentDestination, Path path);
}
