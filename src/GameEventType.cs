/// <summary>
/// Game event kinds; NONE is zero, followed by the keyboard and backspace events.
/// </summary>
public enum GameEventType
{
	NONE,
	KEYBOARD_PRESSED,
	KEYBOARD_DONE_PRESSED,
	BACKSPACE_PRESSED
}
