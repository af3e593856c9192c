/*
 * Shared id, name and images shape, used for artist search results and as the base of
 * TrackDetailResponseModel.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class ItemDetailResponseModel
    {
        [JsonProperty("id")]
        public string? Id { get; set; }
        
        [JsonProperty("name")]
        public string? Name { get; set; }

        [JsonProperty("images")]
        public List<JooxImage>? Images { get; set; }
    }
}
