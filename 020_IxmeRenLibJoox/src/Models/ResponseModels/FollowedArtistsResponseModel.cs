/*
 * Followed-artists response. Each singerlist entry carries an id, name, cover image and follower
 * count, the same fields JooxArtist exposes. Followers stays 0 when the field is absent.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class FollowedArtistsResponseModel
    {
        [JsonProperty("singerlist")]
        public List<ArtistInfo>? Artists { get; set; }
    }

    public class ArtistInfo
    {
        [JsonProperty("singerid")]
        public string? Id { get; set; }
        
        [JsonProperty("singername")]
        public string? Name { get; set; }
        
        [JsonProperty("cover_url")]
        public string? Image { get; set; }
        
        [JsonProperty("followers")]
        public int Followers { get; set; }
    }
}
