/*
 * Flags enum of example unit types tagged with EntityAttributesEnum; Defense takes bit value 1,
 * leaving zero for a value with no flags set.
 */
using System;
using Apex.Common;

namespace Apex.Examples.Misc
{
    [Flags]
    [EntityAttributesEnum]
    public enum ExampleUnitTypes
    {
        Defense = 1
    }
}
