/*
 * Holds the JSON shape of a video resource, which VideoItem passes to MediaItemBase as its
 * attributes and relationships types; Newtonsoft fills each property from the key named in its
 * JsonProperty.
 */
using IxmeRen.Lib.Tidl.JsonConverters;
using IxmeRen.Lib.Tidl.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Items.MediaItems;

public class VideoItem : MediaItemBase<VideoAttributes, VideoRelationships>
{
}

public class VideoAttributes
{
    [JsonProperty("title")]
    public string Title { get; set; }

    /// <summary>
    /// The duration goes through IsoDurationConverter into a TimeSpan instead of Newtonsoft's own
    /// TimeSpan reading.
    /// </summary>
    [JsonProperty("duration")]
    [JsonConverter(typeof(IsoDurationConverter))]
    public TimeSpan Duration { get; set; }

    [JsonProperty("releaseDate")]
    public DateTime ReleaseDate { get; set; }
}

public class VideoRelationships
{
    [JsonProperty("albums")]
    public DataList Album { get; set; }

    [JsonProperty("artists")]
    public DataList Artist { get; set; }

    [JsonProperty("thumbnailArt")]
    public DataList Thumbnail { get; set; }
}
