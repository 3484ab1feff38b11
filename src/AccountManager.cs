using System;
using ClientSDK.Renrevel;
using ClientSDK.Utils;
using UnityEngine;

public static class AccountManager
{
	/// <summary>
	/// Sets Account.Instance to the account saved on this device, or a new one, with a record for every
	/// achievement spec.
	/// </summary>
	public static void LoadLocal()
	{
		Account account = Json.GetObjectFromJson<Account>(PlayerPrefs.GetString(Account.LocalKey, null))
			?? new Account { Id = Guid.NewGuid().ToString("N") };
		foreach (AchievementSpec spec in DataCache.Find<AchievementSpec>().ToArray())
			if (!account.PublicData.AchievementLog.Achievements.ContainsKey(spec.Id))
				account.PublicData.AchievementLog.Achievements[spec.Id] = new AchievementRecord { Id = spec.Id };
		Account.Instance = account;
	}

	public static void SaveAccountServerImmediate()
	{
		Account.SaveLocal();
		AppController.AppClient.SaveAccount(Account.Instance.Id, PlayerPrefs.GetString(Account.LocalKey));
	}
}
