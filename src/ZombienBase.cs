/// <summary>
/// An Entity type that adds no members of its own.
/// </summary>
public class ZombienBase : Entity
{
}
