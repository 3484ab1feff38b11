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

	public static ProductInfo GetProductInfo(string productId)
	{
		return AppStore.GetProductInfo(productId);
	}

	public static IAsyncRoutine<PurchaseResponse> Purchase(ProductId id, bool flag)
	{
		return new PurchaseRoutine { StoreId = Product.GetProduct(id).StoreId };
	}

	public static void RewardProductOnClient(Product product)
	{
		Account.Instance.PrivateData.PurchaseLog.AddPurchase(product);
		Account.SaveLocal();
	}

	/// <summary>
	/// Asks the store on its first step and ends there, with the store's answer as Value.
	/// </summary>
	private class PurchaseRoutine : IAsyncRoutine<PurchaseResponse>
	{
		public string StoreId;
		public PurchaseResponse Value { get; private set; }
		public object Current { get { return null; } }

		public bool MoveNext()
		{
			if (Value == null)
				Value = AppStore.Purchase(StoreId);
			return false;
		}

		public void Reset()
		{
		}
	}
}
