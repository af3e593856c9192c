/*
 * Maps a server's track listing: the root wraps a container with its counts and the LocalTrack
 * items.
 */
using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.LocalTrackModels
{
    public sealed class RootLocalTracks
    {
        [JsonProperty("MediaContainer")] public TracksContainer? MediaContainer { get; set; }
    }

    public sealed class TracksContainer
    {
        [JsonProperty("size")]      public int Size { get; set; }

        [JsonProperty("totalSize")] public int TotalSize { get; set; }

        /// <summary>
        /// A lone track reads as a one-item list; without Metadata the list stays empty.
        /// </summary>
        [JsonProperty("Metadata")]
        [JsonConverter(typeof(CustomArrayConverter<LocalTrack>))]
        public List<LocalTrack> Metadata { get; set; } = [];
    }
}
