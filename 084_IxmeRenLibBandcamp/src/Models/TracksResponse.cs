/*
 * Wraps the list of track items from a collection reply.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Bandcamp.Models;

public class TracksResponse
{
    [JsonProperty("items")]
    public List<TrackResponse> Tracks { get; set; }
}
