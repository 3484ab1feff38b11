/*
 * Contract for any object that exposes an AttributeMask through a read-only attributes property.
 */
namespace Apex.Common
{
	public interface IHaveAttributes
	{
		AttributeMask attributes { get; }
	}
}
