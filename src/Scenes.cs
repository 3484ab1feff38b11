/// <summary>
/// Scene choices, in which None is zero and so the default.
/// </summary>
public enum Scenes
{
	None,
	Launch,
	MainMenu,
	studio,
	bungalow
}
