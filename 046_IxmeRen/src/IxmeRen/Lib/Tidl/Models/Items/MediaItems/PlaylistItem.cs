using IxmeRen.Lib.Tidl.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Items.MediaItems;

public class PlaylistItem : MediaItemBase<PlaylistAttributes, PlaylistRelationships>
{
}

public class PlaylistAttributes
{
    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    /// <summary>
    /// "PUBLIC", "PRIVATE" or "UNLISTED" (see AccessTypes).
    /// </summary>
    [JsonProperty("accessType")]
    public string AccessType { get; set; }
}

public class PlaylistRelationships
{
    [JsonProperty("coverArt")]
    public DataList CoverArt { get; set; }

    /// <summary>
    /// The playlist's entries, which the API names "items".
    /// </summary>
    [JsonProperty("items")]
    public DataList Tracks { get; set; }
}
