/*
 * One leaderboard row: account id, display name, score and extra data by key.
 */
using System.Collections.Generic;

namespace ClientSDK.Renrevel
{
    public class LeaderboardScore
    {
        public string AccountId;
        public string Name;
        public int Score;
        public Dictionary<string, object> Data;
    }
}
