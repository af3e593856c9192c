/*
 * Holds one track response: the paging values offset and totalSize, playlist details such as
 * title, type and smart flag, and two lists, tracks from Metadata and hubs from Hub, both read
 * through CustomArrayConverter.
 */
using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;
using IxmeRen.Lib.Plex.Models.LocalTrackModels;

namespace IxmeRen.Lib.Plex.Models.TrackModels
{
    public sealed class MediaContainerTrack
    {
        [JsonProperty("offset")]       public long           Offset { get; set; }

        [JsonProperty("totalSize")]    public long           TotalSize { get; set; }

        [JsonProperty("composite")]    public string?        Composite { get; set; }

        /// <summary>
        /// Defaults to 0 when duration is absent.
        /// </summary>
        [JsonProperty("duration")]     public int            Duration { get; set; }

        [JsonProperty("identifier")]   public string?        Identifier { get; set; }

        [JsonProperty("playlistType")] public string?        PlaylistType { get; set; }

        [JsonProperty("size")]         public int            Size { get; set; }

        [JsonProperty("attribution")]  public string?        Attribution { get; set; }

        [JsonProperty("smart")]        public bool           Smart { get; set; }

        [JsonProperty("title")]        public string?        Title { get; set; }

        /// <summary>
        /// Both lists start empty, so a response that carries only Metadata or only Hub still
        /// leaves the other one usable without a null check.
        /// </summary>
        [JsonProperty("Metadata")]
        [JsonConverter(typeof(CustomArrayConverter<Track>))]
        public List<Track> Track { get; set; } = [];

        [JsonProperty("Hub")]
        [JsonConverter(typeof(CustomArrayConverter<Hub>))]
        public List<Hub> Hub { get; set; } = [];
    }
}
