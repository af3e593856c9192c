/*
 * Carries the tracks array of an album response, which GetAlbumTracks returns.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.HDtracks.Models.Responses;

public class TracksResponse
{
    [JsonProperty("tracks")]
    public List<HDtracksTrack> Tracks { get; set; }
}
