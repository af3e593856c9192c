/*
 * Library playlists response under the short key d. Each entry keeps its id, title and cover, plus
 * detail_ver and meta_ver as integers, which match the int dv and mv parameters of the
 * PlaylistManagementRequestModel factories.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class LibraryPlaylistsResponseModel
    {
        [JsonProperty("d")]
        public List<PlaylistInfo>? Data { get; set; }
    }

    public class PlaylistInfo
    {
        [JsonProperty("id")]
        public string? Id { get; set; }
        
        [JsonProperty("n")]
        public string? Title { get; set; }
        
        [JsonProperty("albumurl")]
        public string? Image { get; set; }

        [JsonProperty("detail_ver")]
        public int DetailVer { get; set; }
        
        [JsonProperty("meta_ver")]
        public int MetaVer { get; set; }
    }
}
