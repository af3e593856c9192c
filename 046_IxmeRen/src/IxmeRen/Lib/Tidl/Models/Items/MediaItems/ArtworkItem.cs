using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Items.MediaItems;

/// <summary>
/// An image in several sizes; each file is one size.
/// </summary>
public class ArtworkItem : MediaItemBase<ArtworkAttributes, object>
{
    /// <summary>
    /// The URLs of the image's files, in the order the service lists them.
    /// </summary>
    public string[] GetArtworkUrls() =>
        Attributes?.Files?.Select(x => x.Href).Where(x => !string.IsNullOrEmpty(x)).ToArray() ?? Array.Empty<string>();
}

public class ArtworkAttributes
{
    [JsonProperty("mediaType")]
    public string MediaType { get; set; }

    [JsonProperty("files")]
    public List<ArtworkFile> Files { get; set; } = new();
}

public class ArtworkFile
{
    [JsonProperty("href")]
    public string Href { get; set; }
}
