/*
 * Maps an artist resource: its name and the identifiers of its profile art.
 */
using IxmeRen.Lib.Tidl.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Items.MediaItems;

public class ArtistItem : MediaItemBase<ArtistAttributes, ArtistRelationships>
{
}

public class ArtistAttributes
{
    [JsonProperty("name")]
    public string Name { get; set; }
}

public class ArtistRelationships
{
    /// <summary>
    /// Holds identifiers only, not the image files.
    /// </summary>
    [JsonProperty("profileArt")]
    public DataList ProfileArt { get; set; }
}
