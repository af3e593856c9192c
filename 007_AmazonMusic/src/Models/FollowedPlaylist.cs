/*
 * Maps one playlist entry from the playlists list of FollowedPlaylistsInLibrary. It has the same
 * fields as FluffyMetadata, minus isCustomerFollowing, plus bannerImage, fourSquareImage,
 * shareBlurb and sharingUrl. A change to one of these shapes does not carry over to the other, so
 * each class must be edited on its own.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class FollowedPlaylist
    {
        [JsonProperty("asin")]
        public string Asin { get; set; }

        /// <summary>
        /// Two kinds of picture data sit side by side: BannerArt and FourSquareArt use Art, while
        /// BannerImage and FourSquareImage use Image with its url, height and width.
        /// </summary>
        [JsonProperty("bannerArt")]
        public Art BannerArt { get; set; }

        [JsonProperty("bannerImage")]
        public Image BannerImage { get; set; }

        [JsonProperty("canEditContents")]
        public bool CanEditContents { get; set; }

        [JsonProperty("canRemovePlaylist")]
        public bool CanRemovePlaylist { get; set; }

        [JsonProperty("canRenamePlaylist")]
        public bool CanRenamePlaylist { get; set; }

        /// <summary>
        /// Stored as a raw double, the same as LastModifiedDate; any conversion to a date is left
        /// to the caller.
        /// </summary>
        [JsonProperty("createdDate")]
        public double CreatedDate { get; set; }

        [JsonProperty("curatedBy")]
        public string CuratedBy { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Nullable like TotalTrackCount, so an absent value reads as null, not 0.
        /// </summary>
        [JsonProperty("durationSeconds")]
        public long? DurationSeconds { get; set; }

        [JsonProperty("fourSquareArt")]
        public Art FourSquareArt { get; set; }

        [JsonProperty("fourSquareImage")]
        public Image FourSquareImage { get; set; }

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

        [JsonProperty("shareBlurb")]
        public string ShareBlurb { get; set; }

        /// <summary>
        /// Kept as a plain string; nothing here checks that it parses as a URI.
        /// </summary>
        [JsonProperty("sharingUrl")]
        public string SharingUrl { get; set; }

        /// <summary>
        /// Untyped elements arrive as JToken or primitive values, so callers must inspect each one
        /// before use.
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
