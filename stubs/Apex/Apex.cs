// Stand-in for Apex Path: the types its interfaces name, and the path-result processor component.
using UnityEngine;

namespace Apex.Common
{
	public struct AttributeMask
	{
	}

	public sealed class EntityAttributesEnumAttribute : System.Attribute
	{
	}
}

namespace Apex.PathFinding
{
	public interface IPathRequest
	{
	}

	public interface IPathNode
	{
	}

	public class Path
	{
	}

	public class PathResult
	{
	}
}

namespace Apex.Services
{
	public interface IMessageBus
	{
	}
}

namespace Apex.Steering
{
	public struct FacingOrientation
	{
	}
}

namespace Apex.Steering.Components
{
	public class SteerForPathComponent
	{
	}

	public abstract class SteerForPathResultProcessorComponent : MonoBehaviour, IProcessPathResults
	{
		public int processingOrder { get; }
		public abstract bool HandleResult(Apex.PathFinding.PathResult result, SteerForPathComponent steerer);
	}
}

namespace Apex.WorldGeometry
{
	public interface IPositioned
	{
	}

	public interface IGrid
	{
	}

	public interface IGridCell
	{
	}

	public class GridPortal
	{
	}
}
