/*
 * Sign-in providers an account can link; Account keeps a list of them.
 */
namespace ClientSDK.Renrevel
{
    public enum ProviderType
    {
        FACEBOOK
    }
}
