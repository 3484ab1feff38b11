/*
 * Speed contract with minimum and maximum speeds, a stop signal, and a preferred speed chosen from
 * the current movement direction.
 */
namespace Apex.Steering
{
    public interface IDefineSpeed
    {
        float minimumSpeed { get; }

        float maximumSpeed { get; }

        void SignalStop();

        float GetPreferredSpeed(UnityEngine.Vector3 currentMovementDirection);
    }
}
