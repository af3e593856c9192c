/*
 * Search response with one list per result kind. Tracks arrive as a list of lists, so callers must
 * index or flatten them. SearchAlbums reads only Albums.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class SearchResponseModel
    {
        [JsonProperty("albums")]
        public List<AlbumsInfo>? Albums { get; set; }
        
        [JsonProperty("artists")]
        public List<ItemDetailResponseModel>? Artists { get; set; }
        
        [JsonProperty("tracks")]
        public List<List<TrackDetailResponseModel>>? Tracks { get; set; }
    }
}
