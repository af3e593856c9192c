/*
 * Maps a library section listing: the root wraps the MediaContainer, which holds the count, title,
 * optional Meta and the albums.
 */
using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.LibrarySectionModels
{
    public sealed class RootLibrarySection
    {
        [JsonProperty("MediaContainer")] public LibrarySectionContainer? MediaContainer { get; set; }
    }

    public sealed class LibrarySectionContainer
    {
        [JsonProperty("size")]  public int Size { get; set; }

        [JsonProperty("title1")] public string? Title { get; set; }

        /// <summary>
        /// Sent only when the request asks for includeMeta.
        /// </summary>
        [JsonProperty("Meta")]  public Meta? Meta { get; set; }

        /// <summary>
        /// A lone album object still reads as a one-item list; when Metadata is absent the list
        /// stays empty.
        /// </summary>
        [JsonProperty("Metadata")]
        [JsonConverter(typeof(CustomArrayConverter<LibraryItems>))]
        public List<LibraryItems> Metadata { get; set; } = [];
    }
}
