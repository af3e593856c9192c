/*
 * Describes one media entry of a track: its container format, audio codec and profile, duration,
 * streaming flag and parts.
 */
using Newtonsoft.Json;
using IxmeRen.Lib.Plex.Models.LocalTrackModels;

namespace IxmeRen.Lib.Plex.Models.TrackModels
{
    public sealed class Medium
    {
        [JsonProperty("container")]           public string?       Container { get; set; }

        [JsonProperty("audioCodec")]          public string?       AudioCodec { get; set; }

        [JsonProperty("audioProfile")]        public string?       AudioProfile { get; set; }

        [JsonProperty("duration")]            public long?         Duration { get; set; }

        [JsonProperty("optimizedForStreaming")]
        public bool OptimizedForStreaming { get; set; }

        /// <summary>
        /// Parsed with the serializer's default list handling rather than CustomArrayConverter, and
        /// null when Part is absent.
        /// </summary>
        [JsonProperty("Part")]
        public System.Collections.Generic.List<Part>? Parts { get; set; }
    }
}
