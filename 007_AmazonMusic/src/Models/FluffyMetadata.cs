/*
 * Holds the metadata block of one playlist as Newtonsoft.Json fills it from a response, each
 * property bound to the JSON key in its attribute rather than to its C# name. Playlist.Metadata
 * carries it, and Playlist items sit in the playlists list of PlaylistsByIdV2. There is no logic:
 * each value is whatever the deserializer wrote or a caller later set.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class FluffyMetadata
    {
        [JsonProperty("asin")]
        public string Asin { get; set; }

        [JsonProperty("bannerArt")]
        public Art BannerArt { get; set; }

        /// <summary>
        /// This and the other bool flags are not nullable, so a missing key leaves false, and false
        /// cannot be told apart from an absent flag.
        /// </summary>
        [JsonProperty("canEditContents")]
        public bool CanEditContents { get; set; }

        [JsonProperty("canRemovePlaylist")]
        public bool CanRemovePlaylist { get; set; }

        [JsonProperty("canRenamePlaylist")]
        public bool CanRenamePlaylist { get; set; }

        /// <summary>
        /// A double takes both integer and fractional JSON numbers; nothing here turns it into a
        /// date type.
        /// </summary>
        [JsonProperty("createdDate")]
        public double CreatedDate { get; set; }

        [JsonProperty("curatedBy")]
        public string CuratedBy { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Nullable, so a missing or null key leaves null instead of zero.
        /// </summary>
        [JsonProperty("durationSeconds")]
        public long? DurationSeconds { get; set; }

        [JsonProperty("fourSquareArt")]
        public Art FourSquareArt { get; set; }

        [JsonProperty("isCustomerFollowing")]
        public bool IsCustomerFollowing { get; set; }

        [JsonProperty("isMusicSubscription")]
        public bool IsMusicSubscription { get; set; }

        [JsonProperty("isPrime")]
        public bool IsPrime { get; set; }

        [JsonProperty("isShareableType")]
        public bool IsShareableType { get; set; }

        [JsonProperty("lastModifiedDate")]
        public double LastModifiedDate { get; set; }

        [JsonProperty("marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty("playlistId")]
        public string PlaylistId { get; set; }

        /// <summary>
        /// Elements are typed object, so Newtonsoft.Json fills them with JToken values for JSON
        /// objects and arrays and with plain CLR values for primitives.
        /// </summary>
        [JsonProperty("socialSharingErrors")]
        public List<object> SocialSharingErrors { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("totalTrackCount")]
        public long? TotalTrackCount { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }
    }
}
