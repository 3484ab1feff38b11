/*
 * Contract for handlers of a PathResult for a SteerForPathComponent; processingOrder gives an
 * ordering key, and HandleResult returns a bool.
 */
using Apex.PathFinding;

namespace Apex.Steering.Components
{
    public interface IProcessPathResults
    {
        int processingOrder { get; }
        bool HandleResult(PathResult result, SteerForPathComponent steerer);
    }
}
