/// <summary>
/// Holds a single count, MostWaves, and has no behaviour.
/// </summary>
public class ZombienFriendData
{
	public int MostWaves;
}
