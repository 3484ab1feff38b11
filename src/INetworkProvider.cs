/*
 * Contract for a network provider account, exposing provider type and entry, user ids, auth token,
 * display name, picture and friend lists. It also has calls to initialize, log in, refresh the
 * session, fetch a profile, report achievement progress and scores, show achievements, and forget
 * the account.
 */
using System.Collections.Generic;
using ClientSDK.Renrevel;

public interface INetworkProvider
{
	ProviderType ProviderType { get; }

	ProviderEntry<FriendData> ProviderEntry { get; }

	string Uid { get; set; }

	string AuthToken { get; }

	string DisplayName { get; }

	string Picture { get; }

	string InternalUid { get; }

	List<FriendEntry> Friends { get; set; }

	List<FriendEntry> NonAppFriends { get; set; }

	ProviderCall Initialize();

	ProviderCall Login();

	ProviderCall RefreshSession();

	/// <summary>
	/// These two authentication flags are settable, unlike the read-only identity properties above.
	/// </summary>
	bool IsAuthenticating { get; set; }

	bool IsAuthenticated { get; set; }

	void Forget();

	ProfileCall GetProfile();

	void ReportProgress(AchievementSpec spec, int progress, bool unlocked);

	void ShowAchievements();

	void ReportScore(string boardId, int score);
}
