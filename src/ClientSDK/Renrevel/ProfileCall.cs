/*
 * A profile call type in the SDK namespace that declares no members.
 */
namespace ClientSDK.Renrevel
{
    public class ProfileCall
    {
    }
}
