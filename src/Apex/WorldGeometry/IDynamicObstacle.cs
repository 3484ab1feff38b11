/*
 * Positioned obstacle with an exceptions AttributeMask, updates that start with an optional
 * interval and a repeat flag, and switching on or off.
 */
namespace Apex.WorldGeometry
{
    public interface IDynamicObstacle : IPositioned
    {
        Apex.Common.AttributeMask exceptionsMask { get; }

        void ActivateUpdates(float? interval, bool repeat);

        void Toggle(bool active);
    }
}
