/*
 * Deserialized album reference carrying the album's id, display name and SEO key, read from a
 * track's nested entity map.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Gaana.Models.ResponseModels;

public class AlbumEntityResponse
{
  [JsonProperty("album_id")]
  public string Id {get; set; }
  
  [JsonProperty("name")]
  public string Title {get; set; }
  
  [JsonProperty("album_seokey")]
  public string SeoKey { get; set; }
}
