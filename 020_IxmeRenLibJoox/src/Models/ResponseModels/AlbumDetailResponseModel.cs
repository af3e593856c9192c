/*
 * Target for the album detail response. The albumTracks object holds the id, name, images and
 * artist_list, plus a tracks wrapper whose items deserialize directly into JooxTrack. GetAlbumById
 * maps this into JooxAlbum.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class AlbumDetailResponseModel
    {
        [JsonProperty("albumTracks")]
        public AlbumsInfo? Info { get; set; }
    }

    public class AlbumsInfo
    {
        [JsonProperty("id")]
        public string? Id { get; set; }
        
        [JsonProperty("name")]
        public string? Name { get; set; }

        [JsonProperty("images")]
        public List<JooxImage>? Images { get; set; }

        [JsonProperty("tracks")]
        public Tracks? Tracks { get; set; }

        [JsonProperty("artist_list")]
        public List<CreatorInfo>? Artists { get; set; }
    }

    public class Tracks
    {
        [JsonProperty("items")]
        public List<JooxTrack>? Items { get; set; }
    }
}
