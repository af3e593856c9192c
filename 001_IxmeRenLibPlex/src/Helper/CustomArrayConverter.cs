using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.Plex.Helper;

/// <summary>
/// Reads a list that the service sends either as an array or, when it holds one item, as a
/// single object.
/// </summary>
public sealed class CustomArrayConverter<T> : JsonConverter
{
    public override bool CanConvert(Type objectType) => objectType == typeof(List<T>);

    public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
    {
        var token = JToken.Load(reader);
        return token.Type switch
        {
            JTokenType.Null or JTokenType.Undefined => null,
            JTokenType.Array => token.ToObject<List<T>>(serializer),
            _ => new List<T> { token.ToObject<T>(serializer)! }
        };
    }

    public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
    {
        if (value is null)
        {
            writer.WriteNull();
            return;
        }

        writer.WriteStartArray();
        foreach (var item in (IEnumerable<T>)value)
            serializer.Serialize(writer, item);
        writer.WriteEndArray();
    }
}
