/*
 * Contract with one method that returns a FacingOrientation.
 */
using UnityEngine;

namespace Apex.Steering
{
    public interface IProvideFacingOrientation
    {
        FacingOrientation GetOrientation();
    }
}
