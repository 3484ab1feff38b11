/*
 * Factory contract that creates IMoveUnits instances.
 */
namespace Apex.Steering
{
    public interface IMoveUnitsFactory
    {
        IMoveUnits Create();
    }
}
