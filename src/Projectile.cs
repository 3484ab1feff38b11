/// <summary>
/// A projectile type that declares no members of its own.
/// </summary>
public class Projectile
{
}
