/*
 * A store purchase answer: result, product id, receipt and HTTP status code.
 */
using System.Net;

public class PurchaseResponse
{
	public PurchaseResult Result;
	public string ProductId;
	public string Receipt;
	public HttpStatusCode StatusCode;
}
