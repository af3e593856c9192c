/*
 * JSON wrapper whose MediaContainer key holds a track container.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.TrackModels
{
    public sealed class RootTracks
    {
        [JsonProperty("MediaContainer")] public MediaContainerTrack? MediaContainer { get; set; }
    }
}
