public class GameEvent
{
}
