/*
 * Maps a part of a track's media from the server's JSON; missing fields stay null.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.LocalTrackModels
{
    /// <summary>
    /// One file of a media version.
    /// </summary>
    public sealed class Part
    {
        [JsonProperty("id")]        public long? Id { get; set; }

        [JsonProperty("key")]       public string? Key { get; set; }

        [JsonProperty("duration")]  public long? Duration { get; set; }

        /// <summary>
        /// LocalTrack.Path reads this from the first part of the first medium.
        /// </summary>
        [JsonProperty("file")]      public string? File { get; set; }

        [JsonProperty("size")]      public long? Size { get; set; }

        [JsonProperty("container")] public string? Container { get; set; }
    }
}
