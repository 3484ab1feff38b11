/// <summary>
/// Sound pocket kind, Additive or Subtractive; Additive is zero and so the default.
/// </summary>
public enum SoundPocketType
{
	Additive,
	Subtractive
}
