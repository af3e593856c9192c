using System.Globalization;
using Newtonsoft.Json;

namespace AmazonMusic
{
    /// <summary>
    /// Reads a number that the service sends as a string ("320") or as a number; writes it back as
    /// a string. An empty or unreadable string reads as null.
    /// </summary>
    internal class PurpleParseStringConverter : JsonConverter
    {
        public override bool CanConvert(Type t) => t == typeof(long) || t == typeof(long?);

        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            if (reader.TokenType == JsonToken.Integer)
                return Convert.ToInt64(reader.Value, CultureInfo.InvariantCulture);

            var value = Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l) ? l : null;
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
                writer.WriteNull();
                return;
            }

            writer.WriteValue(((long)untypedValue).ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Reads a flag that the service sends as "true"/"false" (any case) or as a boolean; writes it
    /// back as a string. Anything else reads as false.
    /// </summary>
    internal class FluffyParseStringConverter : JsonConverter
    {
        public override bool CanConvert(Type t) => t == typeof(bool) || t == typeof(bool?);

        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return t == typeof(bool?) ? null : false;
            if (reader.TokenType == JsonToken.Boolean)
                return (bool)reader.Value!;

            return bool.TryParse(Convert.ToString(reader.Value, CultureInfo.InvariantCulture), out var b) && b;
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
                writer.WriteNull();
                return;
            }

            writer.WriteValue((bool)untypedValue ? "true" : "false");
        }
    }
}
