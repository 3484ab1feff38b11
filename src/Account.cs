/*
 * Holds the account's id, public and private data, friends and linked sign-in providers. SaveLocal
 * writes Instance as JSON into PlayerPrefs under LocalKey, and AccountManager.LoadLocal reads it
 * back from there.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using ClientSDK.Renrevel;
using UnityEngine;

/// <summary>
/// The player's account; Instance is the one the start loaded or made.
/// </summary>
public class Account
{
	internal const string LocalKey = "account";
	/// <summary>
	/// IncludeFields is needed because the account's data lives in public fields, which the
	/// serializer skips by default.
	/// </summary>
	private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

	public static Account Instance { get; set; }

	public string Id;
	public AccountPublicData PublicData = new AccountPublicData();
	public AccountPrivateData PrivateData = new AccountPrivateData();
	public Account[] Friends;
	public string DisplayName;

	[JsonInclude]
	private List<ProviderType> _networks = new List<ProviderType>();

	public bool IsInNetworks(ProviderType type)
	{
		return _networks.Contains(type);
	}

	public IEnumerator Authenticate(ProviderType type)
	{
		// The body runs only when the enumerator is first advanced, and a provider is added at
		// most once.
		if (FacebookSignIn.LogIn() && !_networks.Contains(type))
			_networks.Add(type);
		yield break;
	}

	public static void SaveLocal()
	{
		PlayerPrefs.SetString(LocalKey, JsonSerializer.Serialize(Instance, _options));
	}
}
