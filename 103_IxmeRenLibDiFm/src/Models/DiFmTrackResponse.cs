/*
 * Wrapper item in track lists; ExtractTracks keeps only its nested Track.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.DiFm.Models;

public class DiFmTrackResponse : DiFmResource
{
    [JsonProperty("track_id")]
    public long TrackId { get; set; }

    [JsonProperty("track")]
    public DiFmTrack Track { get; set; }
}
