/// <summary>
/// A game event type that declares no members of its own.
/// </summary>
public class GameEvent
{
}
