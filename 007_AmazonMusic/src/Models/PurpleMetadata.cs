/*
 * Maps track metadata with typed numbers and flags, unlike the all-string Metadata and
 * RequestedMetadata. Counts and positions are long? and read null when absent, while bools read
 * false. It nests a RequestedMetadata, so some values appear twice, once typed here and once as
 * text there.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class PurpleMetadata
    {
        [JsonProperty("albumArt")]
        public Art AlbumArt { get; set; }

        /// <summary>
        /// AlbumArtists and Artists are two separate lists of Rtist, so an album artist can differ
        /// from the track's artists.
        /// </summary>
        [JsonProperty("albumArtists")]
        public List<Rtist> AlbumArtists { get; set; }

        [JsonProperty("albumAsin")]
        public string AlbumAsin { get; set; }

        [JsonProperty("albumDiscNum")]
        public long? AlbumDiscNum { get; set; }

        [JsonProperty("albumName")]
        public string AlbumName { get; set; }

        [JsonProperty("albumTrackNum")]
        public long? AlbumTrackNum { get; set; }

        [JsonProperty("artists")]
        public List<Rtist> Artists { get; set; }

        [JsonProperty("asin")]
        public string Asin { get; set; }

        [JsonProperty("durationSeconds")]
        public long? DurationSeconds { get; set; }

        [JsonProperty("fileSizeKilobytes")]
        public long? FileSizeKilobytes { get; set; }

        [JsonProperty("musicSubscription")]
        public bool MusicSubscription { get; set; }

        [JsonProperty("newSinceLastMajorVersion")]
        public bool NewSinceLastMajorVersion { get; set; }

        /// <summary>
        /// A whole-number value with no unit or epoch given here.
        /// </summary>
        [JsonProperty("originalReleaseDate")]
        public long? OriginalReleaseDate { get; set; }

        [JsonProperty("primaryGenre")]
        public string PrimaryGenre { get; set; }

        [JsonProperty("prime")]
        public bool Prime { get; set; }

        [JsonProperty("purchased")]
        public bool Purchased { get; set; }

        /// <summary>
        /// The nested record repeats fields such as albumName and trackNum as strings, and nothing
        /// keeps the two copies in step.
        /// </summary>
        [JsonProperty("requestedMetadata")]
        public RequestedMetadata RequestedMetadata { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("trackNum")]
        public long? TrackNum { get; set; }
    }
}
