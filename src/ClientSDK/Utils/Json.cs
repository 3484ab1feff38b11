/*
 * Turns JSON into objects, reading public fields and enum names. A null string or a JsonException
 * gives the type's default, which is null for classes, so callers such as AccountManager fall back
 * with ??.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ClientSDK.Utils
{
    public static class Json
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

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
