/*
 * Returns an update interval computed from an expected velocity and the unadjusted interval.
 */
namespace Apex.Steering
{
    public interface IAdjustUpdateInterval
    {
        float GetUpdateInterval(UnityEngine.Vector3 expectedVelocity, float unadjustedInterval);
    }
}
