/*
 * Holds the account's private flags and purchase log, plus lists of seen character ids and granted
 * promo codes. GrantPromo adds a code at most once, and JsonInclude lets both private lists be
 * saved with the account.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

public class AccountPrivateData
{
	public bool AliasSet;
	public PurchaseLog PurchaseLog = new PurchaseLog();

	[JsonInclude]
	private List<string> _seenCharacters = new List<string>();
	[JsonInclude]
	private List<string> _promos = new List<string>();

	public bool HasSeenCharacter(string id)
	{
		return _seenCharacters.Contains(id);
	}

	public bool HasPromo(string promoCode)
	{
		return _promos.Contains(promoCode);
	}

	public void GrantPromo(string promoCode)
	{
		if (!_promos.Contains(promoCode))
			_promos.Add(promoCode);
	}
}
