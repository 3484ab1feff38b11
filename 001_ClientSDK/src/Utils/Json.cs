using System.Text.Json;
using System.Text.Json.Serialization;

namespace ClientSDK.Utils
{
	public static class Json
	{
		private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		/// <summary>
		/// Null (the default of T) when the text is null or cannot be read as T.
		/// </summary>
		public static T GetObjectFromJson<T>(string json)
		{
			if (json == null)
				return default(T);
			try
			{
				return JsonSerializer.Deserialize<T>(json, _options);
			}
			catch (JsonException)
			{
				return default(T);
			}
		}
	}
}
