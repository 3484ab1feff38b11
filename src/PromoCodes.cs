using System;
using ClientSDK.Renrevel;

/// <summary>
/// The codes that unlock one promo id.
/// </summary>
public class PromoCodes : DataObject
{
	public string Id { get; set; }
	public string[] Codes;

	public static bool IsCodeForId(string id, string code)
	{
		PromoCodes promo = DataCache.Find<PromoCodes>().Find(id);
		return promo != null && Array.IndexOf(promo.Codes, code) >= 0;
	}
}
