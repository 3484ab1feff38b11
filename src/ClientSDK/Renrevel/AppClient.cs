using System.Collections.Generic;

namespace ClientSDK.Renrevel
{
    /// <summary>
    /// The game's only link to its server. Answers arrive when Poll is called (the start does, every frame).
    /// </summary>
    public class AppClient
    {
        public Dictionary<string, LeaderboardScore[]> Leaderboards = new Dictionary<string, LeaderboardScore[]>();

        /// <summary>
        /// Fills Leaderboards[boardId] when the server has the board; an error leaves it missing.
        /// </summary>
        public IAsyncAPICall<string, LeaderboardScore[]> GetScores(string boardId)
        {
            APICall<string, LeaderboardScore[]> call = new APICall<string, LeaderboardScore[]>();
            GameServer.GetScores(boardId, scores =>
            {
                if (scores != null)
                    Leaderboards[boardId] = scores;
                call.Answer(null, scores, scores == null ? new APIError() : null);
            });
            return call;
        }

        /// <summary>
        /// The answered call's Account is the account JSON the server now holds.
        /// </summary>
        public IAsyncAPICall<string, string> SaveAccount(string accountId, string json)
        {
            APICall<string, string> call = new APICall<string, string>();
            GameServer.SaveAccount(accountId, json, () => call.Answer(json, null, null));
            return call;
        }

        public void Poll()
        {
            GameServer.Poll();
        }
    }
}
