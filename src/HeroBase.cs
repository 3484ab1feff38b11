/// <summary>
/// A hero in the level; it is the player's when HeroType is PLAYER.
/// </summary>
public class HeroBase : Entity
{
	public Constants.Heroes HeroType;

	public bool IsPlayer { get { return HeroType == Constants.Heroes.PLAYER; } }

	public Equipper Equipper { get { return GetComponent<Equipper>(); } }
}
