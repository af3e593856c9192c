using System.Text.Json;

namespace IxmeRen.Lib.JamendoAPI.Helpers
{
    internal static class JsonConverter
    {
        /// <summary>
        /// Round-trips the content through JSON text and keeps only the "results" property.
        /// </summary>
        public static T DeserializeResults<T>(object content)
        {
            var jsonElement = JsonSerializer.Serialize(content);
            // GetProperty throws KeyNotFoundException if "results" is missing.
            var usermodified = JsonDocument.Parse(jsonElement).RootElement.GetProperty("results").ToString();

            return JsonSerializer.Deserialize<T>(usermodified);
        }
    }
}
