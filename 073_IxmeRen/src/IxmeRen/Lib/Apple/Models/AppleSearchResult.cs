/*
 * Defines the JSON shapes that Newtonsoft reads from search, featured-playlist, error and
 * user-token answers. A search result holds one AppleItemList page per type under "results", each
 * with its own next link.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Apple.Models
{
    /// <summary>
    /// A catalogue search: one page per asked type.
    /// </summary>
    public class AppleSearchResult
    {
        [JsonProperty("results")] public AppleSearchResults Results { get; set; }
    }

    public class AppleSearchResults
    {
        /// <summary>
        /// A type that is missing from the JSON stays null, so callers must check each page.
        /// </summary>
        [JsonProperty("songs")] public AppleItemList<AppleItem> Songs { get; set; }

        [JsonProperty("albums")] public AppleItemList<AppleItem> Albums { get; set; }

        [JsonProperty("artists")] public AppleItemList<AppleItem> Artists { get; set; }

        /// <summary>
        /// Playlists use ApplePlayListDatum, which adds nothing to AppleItem, so they are read the
        /// same way.
        /// </summary>
        [JsonProperty("playlists")] public AppleItemList<ApplePlayListDatum> Playlists { get; set; }
    }

    public class SearchPlaylistsResultRoot : AppleSearchResult
    {
    }

    /// <summary>
    /// The featured playlists of the programming guide.
    /// </summary>
    public class AppleFeatured
    {
        [JsonProperty("featured")] public AppleFeaturedSection Featured { get; set; }
    }

    public class AppleFeaturedSection
    {
        [JsonProperty("contents")] public List<AppleItem> Contents { get; set; }
    }

    /// <summary>
    /// The body of a failed request.
    /// </summary>
    public class AppleResponse
    {
        [JsonProperty("errors")] public List<AppleError> Errors { get; set; }
    }

    public class AppleError
    {
        [JsonProperty("id")] public string Id { get; set; }

        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("detail")] public string Detail { get; set; }

        [JsonProperty("status")] public string Status { get; set; }

        /// <summary>
        /// For example, "40300" becomes UserDoesNotHaveActiveSubscription, while a code outside the
        /// enum, such as "40900", becomes Unknown.
        /// </summary>
        [JsonProperty("code")]
        [JsonConverter(typeof(AppleApiErrorCodeConverter))]
        public Enum.AppleApiErrorCode Code { get; set; }
    }

    public class AppleMusicUserToken
    {
        [JsonProperty("musicUserToken")] public string MusicUserToken { get; set; }
    }
}
