/*
 * Extends the shared id, name and images shape with the album name and id, the play duration in
 * seconds, and a nested artist list of the same shared shape.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class TrackDetailResponseModel : ItemDetailResponseModel
    {
        [JsonProperty("album_name")]
        public string? Album { get; set; }
        
        [JsonProperty("play_duration")]
        public int DurationInSeconds { get; set; }
        
        [JsonProperty("album_id")]
        public string? AlbumId { get; set; }

        [JsonProperty("artist_list")]
        public List<ItemDetailResponseModel>? Artists { get; set; }
    }
}
