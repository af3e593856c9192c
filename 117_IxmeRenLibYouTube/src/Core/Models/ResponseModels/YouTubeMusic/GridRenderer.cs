#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Grid of tiles (library albums, playlists); Continuations carries the paging token.
/// </summary>
public class GridRenderer
{
    [Newtonsoft.Json.JsonProperty("items")]
    public List<GridRendererItem> Items { get; set; }

    [Newtonsoft.Json.JsonProperty("continuations")]
    public List<Continuation> Continuations { get; set; }
}
