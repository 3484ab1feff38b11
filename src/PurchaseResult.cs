/// <summary>
/// Purchase outcomes; FAILED is zero, so a result that has never been set reads as failed.
/// </summary>
public enum PurchaseResult
{
	FAILED,
	INVALID,
	CANCELLED,
	SUCCESSFUL
}
