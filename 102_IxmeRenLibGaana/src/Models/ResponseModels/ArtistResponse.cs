using Newtonsoft.Json;

namespace IxmeRen.Lib.Gaana.Models.ResponseModels;

public class ArtistResponse
{
  [JsonProperty("artist_id")]
  public string Id { get; set; }

  [JsonProperty("name")]
  public string Name { get; set; }

  [JsonProperty("seokey")]
  public string SeoKey { get; set; }
}
