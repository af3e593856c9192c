/*
 * Shape of a track's nested "entity_map" JSON object; TrackEntityResponse never keeps it, but
 * copies its artists, albums, duration and ISRC onto its own properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Gaana.Models.ResponseModels;

public class TrackEntityMap
{
  [JsonProperty("artist")]
  public List<TrackArtistResponse> Artists { get; set; }
  
  [JsonProperty("album")]
  public List<AlbumEntityResponse> Albums { get; set; }

  /// <summary>
  /// Raw duration in whole seconds as a string, formatted only once copied into
  /// TrackEntityResponse.
  /// </summary>
  [JsonProperty("duration")]
  public string Duration { get; set; }
  
  [JsonProperty("isrc")]
  public string Isrc { get; set; }
}
