/// <summary>
/// Filter delegate that returns a bool for one entry, together with a selection table contract
/// whose Select returns an entry.
/// </summary>
public delegate bool SelectionTableFilter<T>(T entry);

public interface SelectionTable<T>
{
	T Select();
}
