/*
 * Layer mask abstraction with a settable int value and conversion between layer indexes and layer
 * names.
 */
namespace Apex.Services
{
    public interface ILayerMask
    {
        int value {get; set;}

        string LayerToName(int layer);

        int NameToLayer(string layerName);
    }
}
