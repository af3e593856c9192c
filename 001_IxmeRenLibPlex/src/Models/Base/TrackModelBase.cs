/*
 * Maps the track fields that catalogue and local track JSON share, on top of ItemModelBase's keys,
 * title and server identifier; LocalTrack builds on it with its index, year and file path.
 */
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.TrackModels;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.Base
{
    /// <summary>
    /// Fields that catalogue and local tracks share; the artist is the grandparent and the album
    /// the parent.
    /// </summary>
    public abstract class TrackModelBase : ItemModelBase
    {
        /// <summary>
        /// A string as sent, not a System.Guid, whose type name this property hides inside the
        /// class.
        /// </summary>
        [JsonProperty("guid")]                public string? Guid { get; set; }

        [JsonProperty("type")]                public string? Type { get; set; }

        [JsonProperty("grandparentTitle")]    public string? GrandparentTitle { get; set; }

        [JsonProperty("parentTitle")]         public string? ParentTitle { get; set; }

        [JsonProperty("originalTitle")]       public string? OriginalTitle { get; set; }

        [JsonProperty("grandparentRatingKey")] public string? GrandparentRatingKey { get; set; }

        [JsonProperty("parentRatingKey")]     public string? ParentRatingKey { get; set; }

        [JsonProperty("duration")]            public long? Duration { get; set; }

        [JsonProperty("userRating")]          public double? UserRating { get; set; }

        /// <summary>
        /// Goes through CustomArrayConverter, so a lone media object reads as a one-item list and a
        /// JSON null leaves it null; LocalTrack.Path reads the first part of the first medium.
        /// </summary>
        [JsonProperty("Media")]
        [JsonConverter(typeof(CustomArrayConverter<Medium>))]
        public List<Medium>? Media { get; set; }
    }
}
