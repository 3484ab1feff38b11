using UnityEngine;

namespace Apex.LoadBalancing
{
    /// <summary>
    /// Returning null from ExecuteUpdate keeps the current interval, and repeat false stops further
    /// invocations.
    /// </summary>
    public interface ILoadBalanced
    {
        /// <summary>
        /// Whether or not subsequent invocations are allowed.
        /// </summary>
        bool repeat { get; }

        /// <summary>
        /// Whenever the instance is invoked this callback is called.
        /// </summary>
        /// <param name="deltaTime">The time since last invocation.</param>
        /// <param name="nextInterval">The current load balanced interval.</param>
        /// <returns>An optional new value for the interval between updates.</returns>
        float? ExecuteUpdate(float deltaTime, float nextInterval);
    }
}
