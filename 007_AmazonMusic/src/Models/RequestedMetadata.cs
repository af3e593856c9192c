/*
 * Maps a full set of track fields in which every value, numeric and date-like ones included, is a
 * string. Newtonsoft.Json writes each one as text and leaves null for a missing key, so callers
 * parse what they need. PurpleMetadata holds this as RequestedMetadata, and many fields duplicate
 * typed ones there.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class RequestedMetadata
    {
        [JsonProperty("albumArtistAsin")]
        public string AlbumArtistAsin { get; set; }

        [JsonProperty("albumArtistName")]
        public string AlbumArtistName { get; set; }

        [JsonProperty("albumAsin")]
        public string AlbumAsin { get; set; }

        [JsonProperty("albumContributors")]
        public string AlbumContributors { get; set; }

        [JsonProperty("albumName")]
        public string AlbumName { get; set; }

        [JsonProperty("albumPrimaryGenre")]
        public string AlbumPrimaryGenre { get; set; }

        /// <summary>
        /// Dates here are text in an unstated format, so parsing them needs an explicit format or a
        /// null check.
        /// </summary>
        [JsonProperty("albumReleaseDate")]
        public string AlbumReleaseDate { get; set; }

        [JsonProperty("artistAsin")]
        public string ArtistAsin { get; set; }

        [JsonProperty("artistName")]
        public string ArtistName { get; set; }

        [JsonProperty("asin")]
        public string Asin { get; set; }

        [JsonProperty("assetType")]
        public string AssetType { get; set; }

        /// <summary>
        /// Bitrate and duration are numbers held as text, so a sum or comparison needs parsing
        /// first.
        /// </summary>
        [JsonProperty("bitrate")]
        public string Bitrate { get; set; }

        [JsonProperty("composer")]
        public string Composer { get; set; }

        /// <summary>
        /// Contributors, composer, performer and publisher are each one string, not a list, so
        /// several names share one value.
        /// </summary>
        [JsonProperty("contributors")]
        public string Contributors { get; set; }

        [JsonProperty("creationDate")]
        public string CreationDate { get; set; }

        [JsonProperty("discNum")]
        public string DiscNum { get; set; }

        [JsonProperty("duration")]
        public string Duration { get; set; }

        /// <summary>
        /// FileName and FileExtension are separate strings, and nothing here joins them.
        /// </summary>
        [JsonProperty("fileExtension")]
        public string FileExtension { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("instantImport")]
        public string InstantImport { get; set; }

        [JsonProperty("lastUpdatedDate")]
        public string LastUpdatedDate { get; set; }

        [JsonProperty("marketplace")]
        public string Marketplace { get; set; }

        [JsonProperty("objectId")]
        public string ObjectId { get; set; }

        [JsonProperty("performer")]
        public string Performer { get; set; }

        [JsonProperty("primaryGenre")]
        public string PrimaryGenre { get; set; }

        [JsonProperty("primeStatus")]
        public string PrimeStatus { get; set; }

        [JsonProperty("publisher")]
        public string Publisher { get; set; }

        /// <summary>
        /// Flag fields such as purchased, uploaded and instantImport are text, so they are compared
        /// as strings, not as bool.
        /// </summary>
        [JsonProperty("purchased")]
        public string Purchased { get; set; }

        /// <summary>
        /// These sort keys are distinct from the display names and are the ones to use for
        /// ordering.
        /// </summary>
        [JsonProperty("sortAlbumArtistName")]
        public string SortAlbumArtistName { get; set; }

        [JsonProperty("sortAlbumName")]
        public string SortAlbumName { get; set; }

        [JsonProperty("sortArtistName")]
        public string SortArtistName { get; set; }

        [JsonProperty("sortTitle")]
        public string SortTitle { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// Both the disc and track positions are strings, so ordering them as text puts "10" before
        /// "2".
        /// </summary>
        [JsonProperty("trackNum")]
        public string TrackNum { get; set; }

        [JsonProperty("uploaded")]
        public string Uploaded { get; set; }
    }
}
