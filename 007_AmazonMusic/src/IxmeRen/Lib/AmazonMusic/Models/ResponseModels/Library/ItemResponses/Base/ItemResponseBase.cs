using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses.Base;

/// <summary>
/// A row of a list page: its texts, image and the link it opens.
/// </summary>
public class ItemResponseBase
{
    [JsonProperty("primaryText")]
    public TextElement PrimaryText { get; set; }

    [JsonProperty("secondaryText1")]
    public TextElement SecondaryText1 { get; set; }

    [JsonProperty("secondaryText2")]
    public TextElement SecondaryText2 { get; set; }

    [JsonProperty("secondaryText3")]
    public TextElement SecondaryText3 { get; set; }

    [JsonProperty("image")]
    public string Image { get; set; }

    [JsonProperty("primaryLink")]
    public ItemLink PrimaryLink { get; set; }

    /// <summary>
    /// The item's ASIN: the "trackAsin" of the link when it names one, else the link's last path
    /// segment ("/albums/B0A?trackAsin=B0T" gives "B0T", "/artists/B0R" gives "B0R").
    /// </summary>
    public string GetAsin()
    {
        var deeplink = PrimaryLink?.Deeplink;
        if (string.IsNullOrEmpty(deeplink))
            return null;

        var parts = deeplink.Split('?', 2);
        if (parts.Length == 2)
        {
            var trackAsin = parts[1].Split('&').Select(x => x.Split('=', 2))
                .FirstOrDefault(x => x.Length == 2 && x[0] == "trackAsin");
            if (trackAsin != null)
                return Uri.UnescapeDataString(trackAsin[1]);
        }

        return parts[0].TrimEnd('/').Split('/').LastOrDefault();
    }
}

public class ItemLink
{
    [JsonProperty("deeplink")]
    public string Deeplink { get; set; }
}

/// <summary>
/// A text that the service sends either as a plain string or as an object with its text.
/// </summary>
[JsonConverter(typeof(TextElementConverter))]
public class TextElement
{
    [JsonProperty("text")]
    public string Text { get; set; }

    public override string ToString() => Text;
}

internal class TextElementConverter : JsonConverter<TextElement>
{
    public override bool CanWrite => false;

    public override void WriteJson(JsonWriter writer, TextElement value, JsonSerializer serializer)
        => throw new NotSupportedException();

    public override TextElement ReadJson(JsonReader reader, Type objectType, TextElement existingValue,
        bool hasExistingValue, JsonSerializer serializer)
    {
        var token = JToken.Load(reader);
        return token.Type switch
        {
            JTokenType.Null => null,
            JTokenType.Object => new TextElement { Text = (string)token["text"] },
            _ => new TextElement { Text = token.ToString() }
        };
    }
}
