/*
 * A friend list entry type in the SDK namespace, declaring no members.
 */
namespace ClientSDK.Renrevel
{
    public class FriendEntry
    {
    }
}
