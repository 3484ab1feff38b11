/*
 * Generic message handler contract, in which Handle receives a message of type T.
 */
namespace Apex.Services
{
	public interface IHandleMessage<T>
	{
		void Handle(T message);
	}
}
