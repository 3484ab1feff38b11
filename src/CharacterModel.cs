/*
 * Stored character data, found by Id, with its traits and prefab name.
 */
using ClientSDK.Renrevel;

public class CharacterModel : DataObject
{
	public string Id { get; set; }
	public string Name;
	public string Description;
	public string[] Traits;
	public string Prefab;
}
