using System.Text.Json;
using UnityEngine;

/// <summary>
/// The player's account; Instance is the one the start loaded or made.
/// </summary>
public class Account
{
	internal const string LocalKey = "account";
	private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

	public static Account Instance { get; set; }

	public string Id;
	public AccountPublicData PublicData = new AccountPublicData();
	public AccountPrivateData PrivateData = new AccountPrivateData();

	public static void SaveLocal()
	{
		PlayerPrefs.SetString(LocalKey, JsonSerializer.Serialize(Instance, _options));
	}
}
