// Stands in for the game's server: leaderboards and saved accounts kept in memory, requests answered in-process.
using System;
using System.Collections.Generic;
using ClientSDK.Renrevel;

/// <summary>
/// A request waits in a queue until the next Poll answers it through its callback.
/// </summary>
public static class GameServer
{
	public static readonly Dictionary<string, string> Accounts = new Dictionary<string, string>();
	private static readonly Dictionary<string, List<LeaderboardScore>> _boards = new Dictionary<string, List<LeaderboardScore>>();
	private static readonly Queue<Action> _pending = new Queue<Action>();

	/// <summary>
	/// The server's own call: the score is on the board at once.
	/// </summary>
	public static void PostScore(string boardId, LeaderboardScore score)
	{
		List<LeaderboardScore> board;
		if (!_boards.TryGetValue(boardId, out board))
			_boards[boardId] = board = new List<LeaderboardScore>();
		board.Add(score);
	}

	public static void GetScores(string boardId, Action<LeaderboardScore[]> answer)
	{
		_pending.Enqueue(() =>
		{
			List<LeaderboardScore> board;
			answer(_boards.TryGetValue(boardId, out board) ? board.ToArray() : null);
		});
	}

	public static void SaveAccount(string accountId, string json, Action answer)
	{
		_pending.Enqueue(() =>
		{
			Accounts[accountId] = json;
			answer();
		});
	}

	/// <summary>
	/// Answers the requests made before this call.
	/// </summary>
	public static void Poll()
	{
		for (int n = _pending.Count; n > 0; n--)
			_pending.Dequeue()();
	}

	public static void Reset()
	{
		Accounts.Clear();
		_boards.Clear();
		_pending.Clear();
	}
}
