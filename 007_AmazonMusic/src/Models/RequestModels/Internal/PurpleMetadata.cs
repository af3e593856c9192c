/*
 * Describes one track's metadata: album and artist details, identifiers, sizes and flags, plus a
 * nested RequestedMetadata object. The numeric fields are nullable longs, so a missing or null
 * JSON value stays null instead of becoming zero. The boolean flags default to false when their
 * keys are absent.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class PurpleMetadata
{
    [JsonProperty("albumArt")]
    public Art AlbumArt { get; set; }

    /// <summary>
    /// Each artist is an Rtist, whose ToString returns its name, so string.Join can turn the list
    /// into display text.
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

    [JsonProperty("originalReleaseDate")]
    public long? OriginalReleaseDate { get; set; }

    [JsonProperty("primaryGenre")]
    public string PrimaryGenre { get; set; }

    [JsonProperty("prime")]
    public bool Prime { get; set; }

    [JsonProperty("purchased")]
    public bool Purchased { get; set; }

    /// <summary>
    /// Nested record that holds similar track data again, but with every value typed as a string.
    /// </summary>
    [JsonProperty("requestedMetadata")]
    public RequestedMetadata RequestedMetadata { get; set; }

    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("trackNum")]
    public long? TrackNum { get; set; }
}
