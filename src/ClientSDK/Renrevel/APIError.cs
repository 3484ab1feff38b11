/*
 * Marks a failed server call; it declares no fields of its own.
 */
namespace ClientSDK.Renrevel
{
    public class APIError
    {
    }
}
