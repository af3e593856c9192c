/*
 * Maps one search result document with four sized Art objects for the cover and its track position
 * fields. Unlike Metadata, numbers here are plain nullable longs read by the default reader.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class Document
    {
        [JsonProperty("albumAsin")]
        public string AlbumAsin { get; set; }

        [JsonProperty("albumName")]
        public string AlbumName { get; set; }

        /// <summary>
        /// Each art size is a separate Art object that is null when the reply omits it, so check it
        /// before reading its URL.
        /// </summary>
        [JsonProperty("artFull")]
        public Art ArtFull { get; set; }

        [JsonProperty("artLarge")]
        public Art ArtLarge { get; set; }

        [JsonProperty("artMedium")]
        public Art ArtMedium { get; set; }

        [JsonProperty("artOriginal")]
        public Art ArtOriginal { get; set; }

        [JsonProperty("artistAsin")]
        public string ArtistAsin { get; set; }

        [JsonProperty("artistName")]
        public string ArtistName { get; set; }

        [JsonProperty("asin")]
        public string Asin { get; set; }

        [JsonProperty("discNum")]
        public long? DiscNum { get; set; }

        [JsonProperty("duration")]
        public long? Duration { get; set; }

        /// <summary>
        /// IsMusicSubscription is a string here, while Metadata and AlbumListElement read the same
        /// key as bool, so compare it as text.
        /// </summary>
        [JsonProperty("isMusicSubscription")]
        public string IsMusicSubscription { get; set; }

        [JsonProperty("originalReleaseDate")]
        public long? OriginalReleaseDate { get; set; }

        [JsonProperty("primaryGenre")]
        public string PrimaryGenre { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("trackCount")]
        public long? TrackCount { get; set; }

        [JsonProperty("trackNum")]
        public long? TrackNum { get; set; }

        [JsonProperty("__type")]
        public string Type { get; set; }
    }
}
