public class HeroStats : Stats
{
	/// <summary>
	/// Every level takes the same XP; what is earned past a full level counts towards the next one.
	/// </summary>
	private const int XP_PER_LEVEL = 100;

	private int _xp;
	private int _level = 1;

	public int Level { get { return _level; } }

	public float LevelProgress { get { return _xp / (float)XP_PER_LEVEL; } }

	public event Callback<HeroStats, int> XpEarned;
	public event Callback<HeroStats, int> LevelUp;

	public void EarnXp(int xp)
	{
		_xp += xp;
		if (XpEarned != null) XpEarned(this, xp);
		for (; _xp >= XP_PER_LEVEL; _xp -= XP_PER_LEVEL)
		{
			_level++;
			if (LevelUp != null) LevelUp(this, _level);
		}
	}
}
