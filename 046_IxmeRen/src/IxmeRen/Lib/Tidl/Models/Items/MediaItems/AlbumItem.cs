/*
 * Maps an album resource: its title and release date, and relationships holding the ids of its
 * artists, cover art and tracks.
 */
using IxmeRen.Lib.Tidl.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Items.MediaItems;

public class AlbumItem : MediaItemBase<AlbumAttributes, AlbumRelationships>
{
}

public class AlbumAttributes
{
    [JsonProperty("title")]
    public string Title { get; set; }

    /// <summary>
    /// Deserialized into a DateTime, so a missing value leaves DateTime.MinValue.
    /// </summary>
    [JsonProperty("releaseDate")]
    public DateTime ReleaseDate { get; set; }
}

public class AlbumRelationships
{
    [JsonProperty("artists")]
    public DataList Artists { get; set; }

    [JsonProperty("coverArt")]
    public DataList CoverArt { get; set; }

    /// <summary>
    /// The album's tracks, which the API names "items".
    /// </summary>
    [JsonProperty("items")]
    public DataList Tracks { get; set; }
}
