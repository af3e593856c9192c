/*
 * Binds two shapes of track metadata from JSON. Metadata keeps scalar values such as discNum,
 * duration, trackNum, purchased and uploaded as raw strings. It leaves the artist, playlist and
 * track lists untyped and binds albumList to MetadataAlbumList. Metadata2 reads many of the same
 * keys into typed members: numbers go through PurpleParseStringConverter into long?, flags go
 * through FluffyParseStringConverter into bool, and dates, cover URLs and the object id use
 * DateTimeOffset, Uri and Guid. So a payload that binds cleanly into Metadata can still fail in
 * Metadata2 when a value does not fit the stricter type.
 */
using System;
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AmazonMusic.Models.ResponseModels.Internal;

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

    [JsonProperty("albumList")]
    public MetadataAlbumList AlbumList { get; set; }

    [JsonProperty("albumName")]
    public string AlbumName { get; set; }

    [JsonProperty("artistAsin")]
    public string ArtistAsin { get; set; }

    /// <summary>
    /// Left as object, so the value arrives as whatever JSON shape was sent (array, object or null)
    /// and is not checked here; playlistList and trackList are the same.
    /// </summary>
    [JsonProperty("artistList")]
    public object ArtistList { get; set; }

    [JsonProperty("artistName")]
    public string ArtistName { get; set; }

    [JsonProperty("asin")]
    public string Asin { get; set; }

    [JsonProperty("assetType")]
    public string AssetType { get; set; }

    /// <summary>
    /// Kept as text: nothing in this class turns these strings into numbers or booleans, unlike the
    /// matching members of Metadata2.
    /// </summary>
    [JsonProperty("discNum")]
    public string DiscNum { get; set; }

    [JsonProperty("duration")]
    public string Duration { get; set; }

    [JsonProperty("instantImport")]
    public string InstantImport { get; set; }

    [JsonProperty("isMusicSubscription")]
    public string IsMusicSubscription { get; set; }

    /// <summary>
    /// A plain string, so any text is accepted; Metadata2 requires the same key to hold a Guid.
    /// </summary>
    [JsonProperty("objectId")]
    public string ObjectId { get; set; }

    [JsonProperty("playlistList")]
    public object PlaylistList { get; set; }

    [JsonProperty("primeStatus")]
    public string PrimeStatus { get; set; }

    [JsonProperty("purchased")]
    public string Purchased { get; set; }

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

    [JsonProperty("trackList")]
    public object TrackList { get; set; }

    [JsonProperty("trackNum")]
    public string TrackNum { get; set; }

    [JsonProperty("uploaded")]
    public string Uploaded { get; set; }
}

/// <summary>
/// Holds only the two string fields read from albumList; under Newtonsoft's default settings, any
/// other keys in that object are dropped.
/// </summary>
public class MetadataAlbumList
{
    [JsonProperty("contentInfoInstId")]
    public string ContentInfoInstId { get; set; }

    [JsonProperty("contentSrc")]
    public string ContentSrc { get; set; }
}

/// <summary>
/// The typed form of the metadata. Its stricter member types mean a value that does not fit, such
/// as a non-Guid objectId or a null creationDate, stops deserialization rather than passing through
/// as text.
/// </summary>
public class Metadata2
{
    [JsonProperty("albumArtistAsin")]
    public string AlbumArtistAsin { get; set; }

    [JsonProperty("albumArtistName")]
    public string AlbumArtistName { get; set; }

    [JsonProperty("albumArtLocator")]
    public string AlbumArtLocator { get; set; }

    [JsonProperty("albumAsin")]
    public string AlbumAsin { get; set; }

    [JsonProperty("albumContributors")]
    public string AlbumContributors { get; set; }

    /// <summary>
    /// Bound as Uri, so Newtonsoft builds a Uri from the string sent for each of the four cover
    /// sizes.
    /// </summary>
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
    /// With NullValueHandling.Ignore, a JSON null skips the setter and leaves the default null, and
    /// on write a null value is omitted rather than written as null. Composer, lyricist, performer
    /// and songWriter behave the same way.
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
    /// The converter attribute routes this key through PurpleParseStringConverter instead of the
    /// default long? handling; discNum, duration, marketplace and trackNum use the same converter.
    /// </summary>
    [JsonProperty("bitrate")]
    [JsonConverter(typeof(PurpleParseStringConverter))]
    public long? Bitrate { get; set; }

    [JsonProperty("composer", NullValueHandling = NullValueHandling.Ignore)]
    public string Composer { get; set; }

    [JsonProperty("contributors")]
    public string Contributors { get; set; }

    /// <summary>
    /// Non-nullable: an absent key leaves DateTimeOffset's default value, and a JSON null fails the
    /// read; lastUpdatedDate follows the same rule.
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
    /// Read into a bool through FluffyParseStringConverter. isMusicSubscription, purchased and
    /// uploaded share this converter, while Metadata keeps all four as strings.
    /// </summary>
    [JsonProperty("instantImport")]
    [JsonConverter(typeof(FluffyParseStringConverter))]
    public bool InstantImport { get; set; }

    [JsonProperty("isMusicSubscription")]
    [JsonConverter(typeof(FluffyParseStringConverter))]
    public bool IsMusicSubscription { get; set; }

    [JsonProperty("lastUpdatedDate")]
    public DateTimeOffset LastUpdatedDate { get; set; }

    [JsonProperty("lyricist", NullValueHandling = NullValueHandling.Ignore)]
    public string Lyricist { get; set; }

    [JsonProperty("marketplace")]
    [JsonConverter(typeof(PurpleParseStringConverter))]
    public long? Marketplace { get; set; }

    [JsonProperty("matchType")]
    public string MatchType { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    /// <summary>
    /// Must hold a value that parses as a Guid; any other string stops deserialization, whereas
    /// Metadata accepts any text for this key.
    /// </summary>
    [JsonProperty("objectId")]
    public Guid ObjectId { get; set; }

    [JsonProperty("parentalControls")]
    public string ParentalControls { get; set; }

    [JsonProperty("performer", NullValueHandling = NullValueHandling.Ignore)]
    public string Performer { get; set; }

    [JsonProperty("primaryGenre")]
    public string PrimaryGenre { get; set; }

    [JsonProperty("primeStatus")]
    public string PrimeStatus { get; set; }

    [JsonProperty("publisher")]
    public string Publisher { get; set; }

    [JsonProperty("purchased")]
    [JsonConverter(typeof(FluffyParseStringConverter))]
    public bool Purchased { get; set; }

    [JsonProperty("songWriter", NullValueHandling = NullValueHandling.Ignore)]
    public string SongWriter { get; set; }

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
}
