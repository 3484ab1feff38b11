/// <summary>
/// Delegate that receives a GameEvent and returns nothing.
/// </summary>
public delegate void GameEventHandler(GameEvent e);
