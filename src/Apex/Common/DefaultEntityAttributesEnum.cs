/*
 * Enum tagged with EntityAttributesEnum whose single member, None, is zero and so also the default
 * value.
 */
namespace Apex.Common
{
	[EntityAttributesEnum]
	public enum DefaultEntityAttributesEnum
	{
		None
	}
}
