/// <summary>
/// Enum sets for hero kinds, genders and room types.
/// </summary>
public static class Constants
{
	public enum Heroes
	{
		PLAYER,
		STAFF
	}

	public enum Gender
	{
		MALE,
		FEMALE
	}

	public enum RoomType
	{
		Locked
	}
}
