using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.Track;

/// <summary>
/// Track model
/// </summary>
public class Response
{
    /// <summary>
    /// Track model
    /// </summary>
    [JsonProperty("docs")]
    public List<SearchTrack> Docs { get; set; }
}
