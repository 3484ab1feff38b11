/*
 * Holds one server call's outcome until Answer fills in the account, response and error and sets
 * Done. HasResponse needs Done and no error, while HasError looks at Error alone.
 */
namespace ClientSDK.Renrevel
{
    /// <summary>
    /// A call to the game's server, Done once the server has answered it.
    /// </summary>
    public class APICall<TAccount, TPayload> : IAsyncAPICall<TAccount, TPayload> where TAccount : class where TPayload : class
    {
        public bool Done { get; private set; }

        public bool HasResponse
        {
            get { return Done && Error == null; }
        }

        public bool HasError
        {
            get { return Error != null; }
        }

        public APIError Error { get; private set; }
        public TAccount Account { get; private set; }
        public TPayload Response { get; private set; }

        /// <summary>
        /// Internal, so code outside this assembly cannot complete a call. A second Answer
        /// overwrites the first.
        /// </summary>
        internal void Answer(TAccount account, TPayload response, APIError error)
        {
            Account = account;
            Response = response;
            Error = error;
            Done = true;
        }
    }
}
