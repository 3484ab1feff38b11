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
}
