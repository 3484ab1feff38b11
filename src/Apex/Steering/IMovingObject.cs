/*
 * Contract for an object that exposes its current velocity and a Stop method.
 */
using UnityEngine;

namespace Apex.Steering
{
    public interface IMovingObject
    {
        Vector3 velocity { get; }

        void Stop();
    }
}
