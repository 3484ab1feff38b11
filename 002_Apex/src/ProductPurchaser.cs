using System;
using ClientSDK.Renrevel;

public static class ProductPurchaser
{
	/// <summary>
	/// Logs every product the store says this device has paid for.
	/// </summary>
	public static void RestorePurchases()
	{
		string[] paid = AppStore.RestorePurchases();
		PurchaseLog log = Account.Instance.PrivateData.PurchaseLog;
		foreach (Product product in DataCache.Find<Product>().ToArray())
			if (Array.IndexOf(paid, product.StoreId) >= 0 && !log.HasPurchasedProduct(Enum.Parse<ProductId>(product.Id)))
				log.AddPurchase(product);
		Account.SaveLocal();
	}
}
