using System.Collections.Generic;
using IxmeRen.Lib.HDtracks.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.HDtracks.Models;

/// <summary>
/// Album entry from the "albums" array, with all of its artists as plain names.
/// </summary>
public class HDtracksAlbum : HDtracksMusicItem
{
    /// <summary>
    /// Gets or sets the artists of the album.
    /// </summary>
    [JsonProperty("artists")]
    public List<string> Artists { get; set; }
}
