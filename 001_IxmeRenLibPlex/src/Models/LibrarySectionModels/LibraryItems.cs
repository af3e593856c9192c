using IxmeRen.Lib.Plex.Models.Base;
using IxmeRen.Lib.Plex.Models.LocalTrackModels;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.LibrarySectionModels
{
    /// <summary>
    /// An album of a server's library; its tracks and the server's name are filled in by the
    /// client.
    /// </summary>
    public sealed class LibraryItems : ItemModelBase
    {
        [JsonProperty("type")]             public string? Type { get; set; }

        [JsonProperty("parentTitle")]      public string? ParentTitle { get; set; }

        [JsonProperty("year")]             public int? Year { get; set; }

        [JsonProperty("leafCount")]        public int? LeafCount { get; set; }

        [JsonIgnore] public List<LocalTrack> Tracks { get; set; } = [];

        [JsonIgnore] public string? ServerName { get; set; }
    }
}
