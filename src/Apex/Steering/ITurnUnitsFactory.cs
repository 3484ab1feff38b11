/*
 * Factory contract that creates ITurnUnits instances.
 */
namespace Apex.Steering
{
    public interface ITurnUnitsFactory
    {
        ITurnUnits Create();
    }
}
