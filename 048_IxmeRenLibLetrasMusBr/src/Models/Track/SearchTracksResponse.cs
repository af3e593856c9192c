using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.Track;

/// <summary>
/// Search model
/// </summary>
public class SearchTracksResponse
{
    /// <summary>
    /// List of tracks
    /// </summary>
    [JsonProperty("response")]
    public Response Response { get; set; }
}
