/*
 * Describes one library item from a search reply; SearchReturnItemList holds one of these, and
 * Newtonsoft maps each camelCase JSON key onto a property through its JsonProperty attribute. Text
 * fields stay strings and the four cover sizes become Uri values on flat properties rather than
 * nested objects. Several numeric and yes/no fields are read through PurpleParseStringConverter or
 * FluffyParseStringConverter instead of the default reader.
 */
using System;
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class Metadata
    {
        [JsonProperty("albumArtLocator")]
        public string AlbumArtLocator { get; set; }

        [JsonProperty("albumArtistAsin")]
        public string AlbumArtistAsin { get; set; }

        [JsonProperty("albumArtistName")]
        public string AlbumArtistName { get; set; }

        [JsonProperty("albumAsin")]
        public string AlbumAsin { get; set; }

        [JsonProperty("albumContributors")]
        public string AlbumContributors { get; set; }

        [JsonProperty("albumCoverImageFull")]
        public Uri AlbumCoverImageFull { get; set; }

        [JsonProperty("albumCoverImageLarge")]
        public Uri AlbumCoverImageLarge { get; set; }

        [JsonProperty("albumCoverImageMedium")]
        public Uri AlbumCoverImageMedium { get; set; }

        [JsonProperty("albumCoverImageSmall")]
        public Uri AlbumCoverImageSmall { get; set; }

        [JsonProperty("albumName")]
        public string AlbumName { get; set; }

        [JsonProperty("albumPrimaryGenre")]
        public string AlbumPrimaryGenre { get; set; }

        /// <summary>
        /// With NullValueHandling.Ignore, a JSON null leaves this property at its default null when
        /// reading, and a null value is left out when this object is written back to JSON.
        /// </summary>
        [JsonProperty("albumReleaseDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? AlbumReleaseDate { get; set; }

        [JsonProperty("artistAsin")]
        public string ArtistAsin { get; set; }

        [JsonProperty("artistName")]
        public string ArtistName { get; set; }

        [JsonProperty("asin")]
        public string Asin { get; set; }

        [JsonProperty("assetType")]
        public string AssetType { get; set; }

        /// <summary>
        /// Bitrate, DiscNum, Duration, Marketplace and TrackNum all go through
        /// PurpleParseStringConverter, so any change in how those numbers arrive has to be handled
        /// in that converter, not in these properties.
        /// </summary>
        [JsonProperty("bitrate")]
        [JsonConverter(typeof(PurpleParseStringConverter))]
        public long? Bitrate { get; set; }

        [JsonProperty("contributors")]
        public string Contributors { get; set; }

        /// <summary>
        /// CreationDate and LastUpdatedDate are non-nullable DateTimeOffset, so a JSON null for
        /// either makes the whole deserialization fail, while a missing key leaves
        /// DateTimeOffset.MinValue.
        /// </summary>
        [JsonProperty("creationDate")]
        public DateTimeOffset CreationDate { get; set; }

        [JsonProperty("discNum")]
        [JsonConverter(typeof(PurpleParseStringConverter))]
        public long? DiscNum { get; set; }

        [JsonProperty("dmid")]
        public string Dmid { get; set; }

        [JsonProperty("duration")]
        [JsonConverter(typeof(PurpleParseStringConverter))]
        public long? Duration { get; set; }

        [JsonProperty("extension")]
        public string Extension { get; set; }

        /// <summary>
        /// InstantImport, IsMusicSubscription, Purchased and Uploaded are plain bool read through
        /// FluffyParseStringConverter; a missing key leaves each of them false.
        /// </summary>
        [JsonProperty("instantImport")]
        [JsonConverter(typeof(FluffyParseStringConverter))]
        public bool InstantImport { get; set; }

        [JsonProperty("isMusicSubscription")]
        [JsonConverter(typeof(FluffyParseStringConverter))]
        public bool IsMusicSubscription { get; set; }

        [JsonProperty("lastUpdatedDate")]
        public DateTimeOffset LastUpdatedDate { get; set; }

        [JsonProperty("marketplace")]
        [JsonConverter(typeof(PurpleParseStringConverter))]
        public long? Marketplace { get; set; }

        [JsonProperty("matchType")]
        public string MatchType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// ObjectId is a non-nullable Guid, so a null or non-GUID value here fails deserialization;
        /// Track3 references library tracks by a Guid under the same key.
        /// </summary>
        [JsonProperty("objectId")]
        public Guid ObjectId { get; set; }

        [JsonProperty("parentalControls")]
        public string ParentalControls { get; set; }

        [JsonProperty("primaryGenre")]
        public string PrimaryGenre { get; set; }

        [JsonProperty("primeStatus")]
        public string PrimeStatus { get; set; }

        [JsonProperty("publisher")]
        public string Publisher { get; set; }

        [JsonProperty("purchased")]
        [JsonConverter(typeof(FluffyParseStringConverter))]
        public bool Purchased { get; set; }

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

        [JsonProperty("trackNum")]
        [JsonConverter(typeof(PurpleParseStringConverter))]
        public long? TrackNum { get; set; }

        [JsonProperty("uploaded")]
        [JsonConverter(typeof(FluffyParseStringConverter))]
        public bool Uploaded { get; set; }

        /// <summary>
        /// The four credit fields from here on are skipped when null, so a serialized Metadata
        /// contains them only when they hold a value.
        /// </summary>
        [JsonProperty("composer", NullValueHandling = NullValueHandling.Ignore)]
        public string Composer { get; set; }

        [JsonProperty("lyricist", NullValueHandling = NullValueHandling.Ignore)]
        public string Lyricist { get; set; }

        [JsonProperty("performer", NullValueHandling = NullValueHandling.Ignore)]
        public string Performer { get; set; }

        [JsonProperty("songWriter", NullValueHandling = NullValueHandling.Ignore)]
        public string SongWriter { get; set; }
	}
}
