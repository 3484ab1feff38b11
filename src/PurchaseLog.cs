/*
 * Stores bought products by Id. A check matches when the stored Id equals the ProductId's name,
 * for example PARKING_LOT.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

public class PurchaseLog
{
	[JsonInclude]
	private List<string> _products = new List<string>();

	public bool HasPurchasedProduct(ProductId id)
	{
		return _products.Contains(id.ToString());
	}

	public void AddPurchase(Product product)
	{
		_products.Add(product.Id);
	}
}
