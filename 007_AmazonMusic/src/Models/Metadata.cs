/*
 * Maps a track or album record in which every scalar field is a string, even values that read as
 * numbers or flags, such as duration, discNum, trackNum, purchased and primeStatus.
 * Newtonsoft.Json writes them as text, so callers must parse them, and a missing key leaves null.
 * ResultList.Metadata uses this type, while the nested albumList is mapped to MetadataAlbumList
 * and the other three lists are left untyped.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class Metadata
    {
        [JsonProperty("albumAsin")]
        public string AlbumAsin { get; set; }

        [JsonProperty("albumCoverImageFull")]
        public string AlbumCoverImageFull { get; set; }

        [JsonProperty("albumCoverImageLarge")]
        public string AlbumCoverImageLarge { get; set; }

        [JsonProperty("albumCoverImageMedium")]
        public string AlbumCoverImageMedium { get; set; }

        [JsonProperty("albumCoverImageSmall")]
        public string AlbumCoverImageSmall { get; set; }

        [JsonProperty("albumName")]
        public string AlbumName { get; set; }

        [JsonProperty("artistAsin")]
        public string ArtistAsin { get; set; }

        [JsonProperty("artistName")]
        public string ArtistName { get; set; }

        [JsonProperty("asin")]
        public string Asin { get; set; }

        [JsonProperty("assetType")]
        public string AssetType { get; set; }

        /// <summary>
        /// Text, not a number: long.TryParse on a null or empty value fails and should be checked
        /// before any arithmetic.
        /// </summary>
        [JsonProperty("discNum")]
        public string DiscNum { get; set; }

        /// <summary>
        /// The unit of this text value is not fixed here; it is passed through exactly as received.
        /// </summary>
        [JsonProperty("duration")]
        public string Duration { get; set; }

        [JsonProperty("instantImport")]
        public string InstantImport { get; set; }

        /// <summary>
        /// These flag fields are strings, so a test must compare the text; it cannot read them as
        /// bool.
        /// </summary>
        [JsonProperty("isMusicSubscription")]
        public string IsMusicSubscription { get; set; }

        [JsonProperty("objectId")]
        public string ObjectId { get; set; }

        [JsonProperty("primeStatus")]
        public string PrimeStatus { get; set; }

        [JsonProperty("purchased")]
        public string Purchased { get; set; }

        /// <summary>
        /// The sort names sit next to the display names ArtistName and AlbumName and can differ
        /// from them, so ordering should use these fields.
        /// </summary>
        [JsonProperty("sortAlbumArtistName")]
        public string SortAlbumArtistName { get; set; }

        [JsonProperty("sortAlbumName")]
        public string SortAlbumName { get; set; }

        [JsonProperty("sortArtistName")]
        public string SortArtistName { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("trackNum")]
        public string TrackNum { get; set; }

        [JsonProperty("uploaded")]
        public string Uploaded { get; set; }

        /// <summary>
        /// The only typed nested list; it holds just contentInfoInstId and contentSrc.
        /// </summary>
        [JsonProperty("albumList")]
        public MetadataAlbumList AlbumList { get; set; }

        /// <summary>
        /// ArtistList, PlaylistList and TrackList are typed object, so whatever JSON arrives here
        /// is stored as a JToken or primitive without checks.
        /// </summary>
        [JsonProperty("artistList")]
        public object ArtistList { get; set; }

        [JsonProperty("playlistList")]
        public object PlaylistList { get; set; }

        [JsonProperty("trackList")]
        public object TrackList { get; set; }
    }
}
