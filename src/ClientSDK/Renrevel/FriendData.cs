/*
 * A friend data type in the SDK namespace that declares no members.
 */
namespace ClientSDK.Renrevel
{
    public class FriendData
    {
    }
}
