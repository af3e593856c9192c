/*
 * Maps a server's artist listing: RootLocalArtists wraps the MediaContainer, whose Metadata holds
 * LocalArtist items with their type and summary.
 */
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.LocalArtistModels
{
    public sealed class LocalArtist : ItemModelBase
    {
        [JsonProperty("type")]    public string? Type { get; set; }

        [JsonProperty("summary")] public string? Summary { get; set; }
    }

    public sealed class RootLocalArtists
    {
        [JsonProperty("MediaContainer")] public LocalArtistsContainer? MediaContainer { get; set; }
    }

    public sealed class LocalArtistsContainer
    {
        /// <summary>
        /// A single artist object reads as a one-item list; an absent Metadata leaves it empty.
        /// </summary>
        [JsonProperty("Metadata")]
        [JsonConverter(typeof(CustomArrayConverter<LocalArtist>))]
        public List<LocalArtist> Metadata { get; set; } = [];
    }
}
