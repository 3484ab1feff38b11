/*
 * Axis choice in which None is zero and the default, followed by X, Y and Z.
 */
using UnityEngine;

namespace Apex.WorldGeometry
{
    #region Helper Classes

    public enum Axis
    {
        None,
        X,
        Y,
        Z
    }

    #endregion
}
