/*
 * Maps one playlist from a server's JSON by Newtonsoft property names, adding playlist fields to
 * the key, title, thumb and client identifier that ItemModelBase supplies.
 */
using IxmeRen.Lib.Plex.Models.Base;
using IxmeRen.Lib.Plex.Models.TrackModels;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.PlaylistModels
{
    /// <summary>
    /// An audio playlist; its tracks are read with separate calls and added to Tracks.
    /// </summary>
    public sealed class Playlist : ItemModelBase
    {
        [JsonProperty("guid")]         public string? Guid { get; set; }

        [JsonProperty("type")]         public string? Type { get; set; }

        [JsonProperty("summary")]      public string? Summary { get; set; }

        /// <summary>
        /// Non-nullable, so a response without "smart" reads as false.
        /// </summary>
        [JsonProperty("smart")]        public bool Smart { get; set; }

        [JsonProperty("playlistType")] public string? PlaylistType { get; set; }

        [JsonProperty("composite")]    public string? Composite { get; set; }

        [JsonProperty("duration")]     public long Duration { get; set; }

        /// <summary>
        /// Nullable, unlike Duration, so a missing count stays null instead of becoming zero.
        /// </summary>
        [JsonProperty("leafCount")]    public int? LeafCount { get; set; }

        [JsonIgnore] public List<Track> Tracks { get; set; } = [];
    }
}
