using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.Audiomack
{
    /// <summary>
    /// Flags come as JSON booleans, numbers ("0"/"1") or words ("yes", "no", "on", "true", ...).
    /// </summary>
    public class BooleanConverter : JsonConverter<bool>
    {
        public override bool ReadJson(JsonReader reader, Type objectType, bool existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Integer 2 gives true but the string "2" gives false, and " Yes " gives true. Floats
            // such as 1.0, nulls and other tokens give false.
            return reader.TokenType switch
            {
                JsonToken.Boolean => (bool)reader.Value!,
                JsonToken.Integer => Convert.ToInt64(reader.Value, CultureInfo.InvariantCulture) != 0,
                JsonToken.String => ((string)reader.Value!).Trim().ToLowerInvariant() is "1" or "true" or "yes" or "on" or "y",
                _ => false
            };
        }

        public override void WriteJson(JsonWriter writer, bool value, JsonSerializer serializer) => writer.WriteValue(value);
    }

    /// <summary>
    /// Numbers that come as JSON numbers or as text; null, empty or unreadable text gives 0.
    /// </summary>
    public class NumberConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) =>
            objectType == typeof(int) || objectType == typeof(long) || objectType == typeof(double);

        public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            // A null value becomes "", which fails to parse, so the result is 0.
            var text = Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
            // The parse result is ignored because a failed parse leaves 0. "1,000" also gives 0,
            // since the Float style allows no thousands separators.
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number);

            // The casts cut toward zero: "3.9" gives 3 and "-3.9" gives -3.
            if (objectType == typeof(int))
                return (int)number;
            if (objectType == typeof(long))
                return (long)number;
            return number;
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer) => writer.WriteValue(value);
    }

    /// <summary>
    /// A track's waveform ("volume_data"): a JSON array of levels, or the same array written as text.
    /// </summary>
    public class VolumeDataConverter : JsonConverter<int[]>
    {
        public override int[] ReadJson(JsonReader reader, Type objectType, int[]? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);

            // Text such as "[1,2]" is parsed as JSON. Text that is not valid JSON makes
            // JToken.Parse throw.
            if (token.Type == JTokenType.String)
            {
                var text = (string)token!;
                token = string.IsNullOrWhiteSpace(text) ? new JArray() : JToken.Parse(text);
            }

            // Levels are rounded with .NET's default rounding to even, so 2.5 gives 2 and 3.5
            // gives 4. Null, an object or a number gives an empty array.
            return token is JArray array ? array.Select(x => (int)Math.Round((double)x)).ToArray() : Array.Empty<int>();
        }

        public override void WriteJson(JsonWriter writer, int[]? value, JsonSerializer serializer) =>
            JArray.FromObject(value ?? Array.Empty<int>()).WriteTo(writer);
    }

    /// <summary>
    /// Colours written as hex text, with or without "#"; anything else gives an empty colour.
    /// </summary>
    public class ColorConverter : JsonConverter<Color>
    {
        public override Color ReadJson(JsonReader reader, Type objectType, Color existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A non-string token gives null here and so ends as Color.Empty.
            var text = (reader.Value as string)?.TrimStart('#');

            // Exactly six hex digits are accepted, so "#ff8000" is read but "fff" or "ff8000ff"
            // gives Color.Empty. The parsed int has alpha 0, so alpha is forced to 255.
            return text is { Length: 6 } && int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var rgb)
                ? Color.FromArgb(255, Color.FromArgb(rgb))
                : Color.Empty;
        }

        /// <summary>
        /// Alpha is dropped and the output is lower case, so Color.Empty writes "#000000".
        /// </summary>
        public override void WriteJson(JsonWriter writer, Color value, JsonSerializer serializer) =>
            writer.WriteValue($"#{value.R:x2}{value.G:x2}{value.B:x2}");
    }

    /// <summary>
    /// Image sets keyed by size; the API sends an empty array instead of an empty object.
    /// </summary>
    public class ImagesConverter : JsonConverter<Dictionary<string, string>>
    {
        public override Dictionary<string, string> ReadJson(JsonReader reader, Type objectType, Dictionary<string, string>? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);

            // An empty array gives an empty dictionary. Null values stay null, and other values
            // become their JSON text, so 5 gives "5".
            return token is JObject obj
                ? obj.Properties().ToDictionary(x => x.Name, x => x.Value.Type == JTokenType.Null ? null : x.Value.ToString())!
                : new Dictionary<string, string>();
        }

        public override void WriteJson(JsonWriter writer, Dictionary<string, string>? value, JsonSerializer serializer) =>
            JObject.FromObject(value ?? new Dictionary<string, string>()).WriteTo(writer);
    }
}
