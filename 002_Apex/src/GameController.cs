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

	/// <summary>
	/// The board of the level being played.
	/// </summary>
	public string LeaderboardId
	{
		get { return Application.loadedLevelName == Scenes.bungalow.ToString() ? "survival_bungalow" : "survival"; }
	}
}
