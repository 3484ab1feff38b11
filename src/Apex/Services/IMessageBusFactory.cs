/*
 * Factory contract that creates an IMessageBus.
 */
namespace Apex.Services
{
	public interface IMessageBusFactory
	{
		IMessageBus CreateMessageBus();
	}
}
