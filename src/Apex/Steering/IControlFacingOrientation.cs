/*
 * Contract for registering and unregistering IProvideFacingOrientation providers on an object.
 */
using UnityEngine;

namespace Apex.Steering
{
    public interface IControlFacingOrientation
    {
        void RegisterOrientationProvider(IProvideFacingOrientation p);

        void UnregisterOrientationProvider(IProvideFacingOrientation p);
    }
}
