using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.HDtracks.Models.Responses;

/// <summary>
/// Shared body shape for the latest, popular and pre-order album lists.
/// </summary>
public class AlbumsResponse
{
    /// <summary>
    /// Gets or sets the list of HDtracks albums.
    /// </summary>
    [JsonProperty("albums")]
    public List<HDtracksAlbum> Albums { get; set; }
}
