/*
 * Marks records that DataCache can store and look up by Id.
 */
namespace ClientSDK.Renrevel
{
    public interface DataObject : IdReferenceable
    {
    }
}
