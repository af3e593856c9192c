using IxmeRen.Lib.Tidl.JsonConverters;
using IxmeRen.Lib.Tidl.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Items.MediaItems;

public class TrackItem : MediaItemBase<TrackAttributes, TrackRelationships>
{
}

public class TrackAttributes
{
    [JsonProperty("title")]
    public string Title { get; set; }

    /// <summary>
    /// Sent as an ISO 8601 duration, e.g. "PT3M25S".
    /// </summary>
    [JsonProperty("duration")]
    [JsonConverter(typeof(IsoDurationConverter))]
    public TimeSpan Duration { get; set; }

    [JsonProperty("createdAt")]
    public DateTime CreatedAt { get; set; }

    /// <summary>
    /// Quality tags such as "LOSSLESS" or "HIRES_LOSSLESS".
    /// </summary>
    [JsonProperty("mediaTags")]
    public List<string> MediaTags { get; set; } = new();
}

public class TrackRelationships
{
    [JsonProperty("albums")]
    public DataList Album { get; set; }

    [JsonProperty("artists")]
    public DataList Artist { get; set; }
}
