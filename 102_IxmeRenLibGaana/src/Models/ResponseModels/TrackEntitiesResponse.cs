/*
 * Top-level deserialization target holding a numeric status and the "entities" array, each element
 * becoming a track.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Gaana.Models.ResponseModels;

public class TrackEntitiesResponse
{
  [JsonProperty("status")]
  public int Status {get; set; }
  
  [JsonProperty("entities")]
  public List<TrackEntityResponse> Tracks { get; set; }
}
