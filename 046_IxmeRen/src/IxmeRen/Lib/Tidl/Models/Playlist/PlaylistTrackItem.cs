using IxmeRen.Lib.Tidl.Const;
using IxmeRen.Lib.Tidl.Models.Relationships.Items;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Playlist;

/// <summary>
/// A playlist entry as the playlist's items relationship lists it and as a removal names it.
/// </summary>
public class PlaylistTrackItem
{
    public PlaylistTrackItem()
    {
    }

    public PlaylistTrackItem(string id, string itemId)
    {
        Id = id;
        Type = ItemTypes.Track;
        Meta = new RelationshipMeta { ItemId = itemId };
    }

    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }

    [JsonProperty("meta", NullValueHandling = NullValueHandling.Ignore)]
    public RelationshipMeta Meta { get; set; }
}
