/*
 * Declares two movement contracts: IMoveUnits moves by a velocity over a time step or stops, and
 * ITurnUnits turns toward a heading at a requested turn speed.
 */
using UnityEngine;

namespace Apex.Steering
{
    public interface IMoveUnits
    {
        void Move(Vector3 velocity, float deltaTime);

        void Stop();
    }

    public interface ITurnUnits
    {
        void Turn(Vector3 desiredHeading, float desiredTurnSpeed);
    }
}
