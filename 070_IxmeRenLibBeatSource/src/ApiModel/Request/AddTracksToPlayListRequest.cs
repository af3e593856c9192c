/*
 * JSON body listing the track ids to add to a playlist.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.ApiModel.Request;

public sealed class AddTracksToPlayListRequest
{
    [JsonProperty("track_ids")]
    public List<string> TrackIds { get; set; }
}
