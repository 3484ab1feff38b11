/// <summary>
/// Sound ducking setting, in which DoNotDuck is zero and so the default.
/// </summary>
public enum SoundDuckingSetting
{
	DoNotDuck,
	OnlyDuckSFX,
	OnlyDuckMusic,
	DuckAll
}
