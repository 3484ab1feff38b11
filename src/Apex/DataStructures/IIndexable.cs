/*
 * Read-only indexed collection contract, in which count gives the number of items and the indexer
 * returns the item at an int position.
 */
namespace Apex.DataStructures
{
	public interface IIndexable<T>
	{
		int count { get; }

		T this[int idx] { get; }
	}
}
