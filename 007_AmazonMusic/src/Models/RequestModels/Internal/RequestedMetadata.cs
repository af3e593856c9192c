/*
 * Carries a track's descriptive record in which every value but full_contributors is a string,
 * including numeric-looking ones such as trackNum, discNum, duration and bitrate. Any arithmetic
 * or comparison on those values therefore needs parsing by the caller.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class RequestedMetadata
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

    [JsonProperty("bitrate")]
    public string Bitrate { get; set; }

    [JsonProperty("composer")]
    public string Composer { get; set; }

    /// <summary>
    /// The JSON key contributors fills StringContributors, not the Contributors property below, so
    /// keep the two attribute names in step if either is renamed.
    /// </summary>
    [JsonProperty("contributors")]
    public string StringContributors { get; set; }

    /// <summary>
    /// The property called Contributors reads the differently named key full_contributors, which
    /// holds a structured Contributors object instead of text.
    /// </summary>
    [JsonProperty("full_contributors")]
    public Contributors Contributors { get; set; }

    [JsonProperty("creationDate")]
    public string CreationDate { get; set; }

    /// <summary>
    /// Disc and track numbers are text here, unlike the nullable longs AlbumDiscNum and TrackNum in
    /// PurpleMetadata, so comparing them needs parsing.
    /// </summary>
    [JsonProperty("discNum")]
    public string DiscNum { get; set; }

    [JsonProperty("duration")]
    public string Duration { get; set; }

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

    /// <summary>
    /// The object id is kept as a string, whereas LibraryTrackRequest takes a Guid, so moving
    /// between them needs Guid.Parse or TryParse.
    /// </summary>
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
    /// Purchased is a string here, while PurpleMetadata exposes a bool under the same JSON key.
    /// </summary>
    [JsonProperty("purchased")]
    public string Purchased { get; set; }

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
    public string TrackNum { get; set; }

    [JsonProperty("uploaded")]
    public string Uploaded { get; set; }
}
