/// <summary>
/// A store product's currency symbol and its price, both held as text.
/// </summary>
public class ProductInfo
{
	public string CurrencySymbol;
	public string Price;
}
