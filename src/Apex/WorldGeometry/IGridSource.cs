/*
 * Contract for an object that exposes an IGrid through a read-only grid property.
 */
using UnityEngine;

namespace Apex.WorldGeometry
{
    public interface IGridSource
    {
        IGrid grid { get; }
    }
}
