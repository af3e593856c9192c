using IxmeRen.Lib.Plex.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.LocalTrackModels
{
    /// <summary>
    /// A track of a server's library; Path is the file of its first media part.
    /// </summary>
    public sealed class LocalTrack : TrackModelBase
    {
        [JsonProperty("index")] public long? Index { get; set; }

        [JsonProperty("year")]  public int? Year { get; set; }

        [JsonIgnore] public string? Path => Media?.FirstOrDefault()?.Parts?.FirstOrDefault()?.File;
    }
}
