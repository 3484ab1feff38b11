using ClientSDK.Renrevel;

/// <summary>
/// Id is the ProductId's name; StoreId is the id the app store knows it by.
/// </summary>
public class Product : DataObject
{
	public string Id { get; set; }
	public string StoreId;

	public static Product GetProduct(ProductId id)
	{
		return DataCache.Find<Product>().Find(id.ToString());
	}
}
