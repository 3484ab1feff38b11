// Stands in for the app store: unpaid (a purchase FAILED, nothing to restore, no product info) unless a test's own call sets it otherwise.
using System;
using System.Collections.Generic;
using System.Net;

public static class AppStore
{
	public static PurchaseResult PurchaseAnswer = PurchaseResult.FAILED;
	public static readonly Dictionary<string, ProductInfo> Products = new Dictionary<string, ProductInfo>();
	private static readonly List<string> _owned = new List<string>();

	public static ProductInfo GetProductInfo(string storeId)
	{
		ProductInfo info;
		return Products.TryGetValue(storeId, out info) ? info : null;
	}

	public static PurchaseResponse Purchase(string storeId)
	{
		PurchaseResponse response = new PurchaseResponse { Result = PurchaseAnswer, ProductId = storeId };
		if (PurchaseAnswer == PurchaseResult.SUCCESSFUL || PurchaseAnswer == PurchaseResult.INVALID)
		{
			response.Receipt = Guid.NewGuid().ToString();
			response.StatusCode = PurchaseAnswer == PurchaseResult.SUCCESSFUL ? HttpStatusCode.OK : HttpStatusCode.BadRequest;
		}
		if (PurchaseAnswer == PurchaseResult.SUCCESSFUL)
			_owned.Add(storeId);
		return response;
	}

	public static string[] RestorePurchases()
	{
		return _owned.ToArray();
	}

	public static void Reset()
	{
		PurchaseAnswer = PurchaseResult.FAILED;
		Products.Clear();
		_owned.Clear();
	}
}
