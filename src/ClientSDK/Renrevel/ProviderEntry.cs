/*
 * A generic provider entry type in the SDK namespace with no members.
 */
namespace ClientSDK.Renrevel
{
    public class ProviderEntry<T>
    {
    }
}
