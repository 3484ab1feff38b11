/// <summary>
/// Resource kinds, in which None is zero and so the default.
/// </summary>
public enum ResourceType
{
	None,
	ScrapMetal,
	Battery,
	Wood,
	Spring,
	Rope,
	Gasoline,
	Brick,
	Chemical,
	Beer,
	Whiskey,
	Pizza,
	FirstAidKit
}
