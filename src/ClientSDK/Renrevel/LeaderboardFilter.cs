/*
 * Names the two leaderboard filter values, TOP and FRIENDS.
 */
namespace ClientSDK.Renrevel
{
	public enum LeaderboardFilter
	{
		TOP,
		FRIENDS
	}
}
