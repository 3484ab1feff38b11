/*
 * Describes one achievement. GetSpec finds it by Id among the stored specs and gives null for an
 * unknown id.
 */
using ClientSDK.Renrevel;

public class AchievementSpec : DataObject
{
	public string Id { get; set; }
	public string Name;
	public string Description;
	public bool Incremental;
	public int Goal;
	public string Icon;

	public static AchievementSpec GetSpec(string id)
	{
		return DataCache.Find<AchievementSpec>().Find(id);
	}
}
