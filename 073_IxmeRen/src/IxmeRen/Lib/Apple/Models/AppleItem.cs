using Newtonsoft.Json;

namespace IxmeRen.Lib.Apple.Models
{
    /// <summary>
    /// A resource of the service (song, album, artist, playlist, storefront, in the catalogue or the
    /// library): its id and type, its attributes, and the related resources it was asked to include.
    /// </summary>
    public class AppleItem
    {
        [JsonProperty("id")] public string Id { get; set; }

        [JsonProperty("type")] public string Type { get; set; }

        [JsonProperty("href")] public string Href { get; set; }

        [JsonProperty("attributes")] public AppleAttributes Attributes { get; set; }

        [JsonProperty("relationships")] public AppleRelationships Relationships { get; set; }
    }

    /// <summary>
    /// The attributes of every resource type in one class; each type fills its own.
    /// </summary>
    public class AppleAttributes
    {
        [JsonProperty("name")] public string Name { get; set; }

        [JsonProperty("artistName")] public string ArtistName { get; set; }

        [JsonProperty("albumName")] public string AlbumName { get; set; }

        [JsonProperty("curatorName")] public string CuratorName { get; set; }

        [JsonProperty("durationInMillis")] public long? DurationInMillis { get; set; }

        [JsonProperty("releaseDate")] public string ReleaseDate { get; set; }

        [JsonProperty("trackNumber")] public int? TrackNumber { get; set; }

        [JsonProperty("isrc")] public string Isrc { get; set; }

        [JsonProperty("url")] public string Url { get; set; }

        [JsonProperty("artistUrl")] public string ArtistUrl { get; set; }

        [JsonProperty("playlistType")] public string PlaylistType { get; set; }

        [JsonProperty("genreNames")] public List<string> GenreNames { get; set; }

        [JsonProperty("artwork")] public AppleArtwork Artwork { get; set; }

        [JsonProperty("playParams")] public ApplePlayParams PlayParams { get; set; }

        [JsonProperty("description")] public AppleDescription Description { get; set; }

        [JsonProperty("canEdit")] public bool? CanEdit { get; set; }

        [JsonProperty("dateAdded")] public DateTime? DateAdded { get; set; }

        /// <summary>
        /// A storefront's default language, e.g. "en-US".
        /// </summary>
        [JsonProperty("defaultLanguageTag")] public string DefaultLanguageTag { get; set; }
    }

    public class AppleArtwork
    {
        /// <summary>
        /// A template with "{w}" and "{h}" for the size.
        /// </summary>
        [JsonProperty("url")] public string Url { get; set; }

        [JsonProperty("width")] public int? Width { get; set; }

        [JsonProperty("height")] public int? Height { get; set; }
    }

    public class ApplePlayParams
    {
        [JsonProperty("id")] public string Id { get; set; }

        [JsonProperty("kind")] public string Kind { get; set; }

        [JsonProperty("catalogId")] public string CatalogId { get; set; }

        [JsonProperty("isLibrary")] public bool? IsLibrary { get; set; }
    }

    public class AppleDescription
    {
        [JsonProperty("standard")] public string Standard { get; set; }

        [JsonProperty("short")] public string Short { get; set; }
    }

    public class AppleRelationships
    {
        [JsonProperty("tracks")] public Tracks2 Tracks { get; set; }

        [JsonProperty("catalog")] public AppleItemList<AppleItem> Catalog { get; set; }

        [JsonProperty("artists")] public AppleItemList<AppleItem> Artists { get; set; }

        [JsonProperty("albums")] public AppleItemList<AppleItem> Albums { get; set; }
    }

    public class AppleMeta
    {
        [JsonProperty("total")] public int Total { get; set; }
    }
}
