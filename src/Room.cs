/// <summary>
/// A room's type, name and description; Door holds an array of these.
/// </summary>
[System.Serializable]
public class Room {
	public Constants.RoomType Type;
	public string Name;
	public string Description;
}
