/// <summary>
/// A CharacterModel type that adds no members of its own.
/// </summary>
public class Zombien : CharacterModel
{
}
