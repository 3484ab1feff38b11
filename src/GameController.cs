/*
 * Keeps the game mode in a static and names the leaderboard: survival_bungalow in the bungalow
 * scene, and survival everywhere else.
 */
using UnityEngine;

public class GameController : MonoSingleton<GameController>
{
	public enum GameMode
	{
		SURVIVAL,
		TUTORIAL
	}

	public static GameMode Mode { get; private set; }

	public static void SetGameMode(GameMode mode)
	{
		Mode = mode;
	}

	public string LeaderboardId
	{
		get { return Application.loadedLevelName == Scenes.bungalow.ToString() ? "survival_bungalow" : "survival"; }
	}
}
