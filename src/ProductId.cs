/// <summary>
/// Product ids; PurchaseLog stores and checks purchases by their names.
/// </summary>
public enum ProductId
{
	PARKING_LOT
}
