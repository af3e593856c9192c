/*
 * Maps one playlist from the playlists list of OwnedPlaylistsInLibrary. Its fields match
 * FollowedPlaylist except that asin, curatedBy, description, marketplaceId and sharingUrl are
 * absent. The only behaviour is ToString, which joins the title and track count for display.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class OwnedPlaylist
    {
        [JsonProperty("bannerArt")]
        public Art BannerArt { get; set; }

        [JsonProperty("bannerImage")]
        public Image BannerImage { get; set; }

        /// <summary>
        /// The three capability flags default to false when their keys are missing, because bool is
        /// not nullable.
        /// </summary>
        [JsonProperty("canEditContents")]
        public bool CanEditContents { get; set; }

        [JsonProperty("canRemovePlaylist")]
        public bool CanRemovePlaylist { get; set; }

        [JsonProperty("canRenamePlaylist")]
        public bool CanRenamePlaylist { get; set; }

        /// <summary>
        /// Raw numeric date kept as a double; no conversion is made here.
        /// </summary>
        [JsonProperty("createdDate")]
        public double CreatedDate { get; set; }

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

        [JsonProperty("playlistId")]
        public string PlaylistId { get; set; }

        [JsonProperty("shareBlurb")]
        public string ShareBlurb { get; set; }

        /// <summary>
        /// Untyped elements, so each arrives as a JToken or primitive.
        /// </summary>
        [JsonProperty("socialSharingErrors")]
        public List<object> SocialSharingErrors { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("totalTrackCount")]
        public long? TotalTrackCount { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        /// <summary>
        /// Joins the title and count with a hyphen. For example, Title "Road" and 12 give
        /// "Road-12", and a null Title with 12 gives "-12".
        /// </summary>
        public override string ToString()
        {
            // Count is empty when TotalTrackCount is null.
            return $"{Title}-{TotalTrackCount}";
        }
    }
}
