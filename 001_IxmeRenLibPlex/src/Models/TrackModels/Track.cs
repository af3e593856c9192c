/*
 * Extends TrackModelBase with rating, saved and attribution fields, parent and grandparent
 * details, index, release date, year and playlist item id from JSON.
 */
using IxmeRen.Lib.Plex.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.TrackModels
{
    public sealed class Track : TrackModelBase
    {
        [JsonProperty("ratingCount")]    public long?    RatingCount { get; set; }

        [JsonProperty("saved")]          public bool     Saved { get; set; }

        [JsonProperty("attribution")]    public string?  Attribution { get; set; }

        [JsonProperty("attributionLogo")] public string? AttributionLogo { get; set; }

        [JsonProperty("grandparentType")] public string? GrandparentType { get; set; }

        [JsonProperty("grandparentThumb")] public string? GrandparentThumb { get; set; }

        [JsonProperty("parentType")]     public string?  ParentType { get; set; }

        [JsonProperty("parentThumb")]    public string?  ParentThumb { get; set; }

        /// <summary>
        /// Defaults to 0 when index is absent, which cannot be told apart from a real 0.
        /// </summary>
        [JsonProperty("index")]          public long     Index { get; set; }

        /// <summary>
        /// Non-nullable, so a missing date leaves DateTime.MinValue rather than null.
        /// </summary>
        [JsonProperty("originallyAvailableAt")]
        public DateTime OriginallyAvailableAt { get; set; }

        /// <summary>
        /// Year likewise defaults to 0 when it is missing.
        /// </summary>
        [JsonProperty("year")]           public int      Year { get; set; }

        [JsonProperty("playlistItemID")] public string?  PlaylistItemID { get; set; }
    }
}
