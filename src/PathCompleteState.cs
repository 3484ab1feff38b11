/// <summary>
/// Path completion states; NotCalculated is zero, so a state that has never been set reads as not
/// calculated.
/// </summary>
public enum PathCompleteState
{
	NotCalculated,
	Error,
	Complete,
	Partial
}
