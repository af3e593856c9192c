using System.Xml;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.JsonConverters;

/// <summary>
/// Reads and writes a TimeSpan as an ISO 8601 duration ("PT3M25S"); null or empty reads as zero.
/// </summary>
internal class IsoDurationConverter : JsonConverter<TimeSpan>
{
    public override void WriteJson(JsonWriter writer, TimeSpan value, JsonSerializer serializer)
    {
        writer.WriteValue(XmlConvert.ToString(value));
    }

    public override TimeSpan ReadJson(JsonReader reader, Type objectType, TimeSpan existingValue,
        bool hasExistingValue, JsonSerializer serializer)
    {
        var text = reader.Value?.ToString();
        return string.IsNullOrEmpty(text) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(text);
    }
}
