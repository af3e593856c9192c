using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.PlaylistModels
{
    public sealed class RootPlaylists
    {
        [JsonProperty("MediaContainer")] public PlaylistsContainer? MediaContainer { get; set; }
    }

    public sealed class PlaylistsContainer
    {
        [JsonProperty("size")] public int Size { get; set; }

        /// <summary>
        /// Empty by default, so a container without Metadata gives an empty list.
        /// </summary>
        [JsonProperty("Metadata")]
        [JsonConverter(typeof(CustomArrayConverter<Playlist>))]
        public List<Playlist> Playlist { get; set; } = [];
    }
}
