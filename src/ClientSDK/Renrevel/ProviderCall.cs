/*
 * A provider call type in the SDK namespace, declaring no members.
 */
namespace ClientSDK.Renrevel
{
    public class ProviderCall
    {
    }
}
