/*
 * IAsyncOp exposes only a Done flag; IAsyncAPICall extends it with error state and typed account
 * and response properties.
 */
namespace ClientSDK.Renrevel
{
	public interface IAsyncOp
	{
		bool Done { get; }
	}
	public interface IAsyncAPICall<TAccount, TPayload> : IAsyncOp where TAccount : class where TPayload : class
	{
		bool HasResponse { get; }
		bool HasError { get; }
		APIError Error { get; }
		TAccount Account { get; }
		TPayload Response { get; }
	}
}
