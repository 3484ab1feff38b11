/*
 * Unit contract that adds radius, field of view and forward direction to attributes and position.
 */
using Apex.Common;
using Apex.WorldGeometry;
using UnityEngine;

namespace Apex.Units
{
    public interface IUnit : IHaveAttributes, IPositioned
    {
        float radius {get;}

        float fieldOfView {get;}

        Vector3 forward {get;}
    }
}
