/*
 * Deserialization target for a JSON object whose "artist" array becomes a list of artists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Gaana.Models.ResponseModels;

public class AlbumEntityMap
{
  [JsonProperty("artist")]
  public List<ArtistResponse> Artists { get; set; }
}
