// Stand-in for the A* Pathfinding Project: paths, path modifiers, graph nodes and AstarPath's nearest-node lookup.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pathfinding
{
	public class GraphNode
	{
		public Vector3 position;
		public uint Tag;
	}

	public class NavGraph
	{
	}

	public struct Progress
	{
	}

	public class Path
	{
		public List<Vector3> vectorPath;
		public bool error;
	}

	public enum ModifierData
	{
		VectorPath
	}

	public abstract class MonoModifier : MonoBehaviour
	{
		public abstract void Apply(Path p, ModifierData source);
		public abstract ModifierData input { get; }
		public abstract ModifierData output { get; }
	}

	public struct NNInfo
	{
		public GraphNode node;
	}
}

public class AstarPath : MonoBehaviour
{
	public static AstarPath active;
	public List<Pathfinding.GraphNode> nodes = new List<Pathfinding.GraphNode>();

	void Awake()
	{
		active = this;
	}

	public Pathfinding.NNInfo GetNearest(Vector3 position)
	{
		// Takes the entry of nodes closest by straight distance, or null when the list is empty,
		// where A* searches its scanned graphs.
		return new Pathfinding.NNInfo { node = nodes.OrderBy(n => Vector3.Distance(n.position, position)).FirstOrDefault() };
	}
}
