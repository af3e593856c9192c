/*
 * Binds one playlist entry from JSON through Newtonsoft, key by key. It carries the same artwork,
 * permission, date and count members as FollowedPlaylist but has no asin, curatedBy, description,
 * marketplaceId or sharingUrl, and it adds a ToString for display.
 */
using System;
using System.Collections.Generic;
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AmazonMusic.Models.ResponseModels.Internal;

public class OwnedPlaylist
{
    [JsonProperty("bannerArt")]
    public Art BannerArt { get; set; }

    [JsonProperty("bannerImage")]
    public Image BannerImage { get; set; }

    /// <summary>
    /// Non-nullable bools: an absent key gives false, while a JSON null raises a serialization
    /// error.
    /// </summary>
    [JsonProperty("canEditContents")]
    public bool CanEditContents { get; set; }

    [JsonProperty("canRemovePlaylist")]
    public bool CanRemovePlaylist { get; set; }

    [JsonProperty("canRenamePlaylist")]
    public bool CanRenamePlaylist { get; set; }

    /// <summary>
    /// A raw double with no date conversion; lastModifiedDate is read the same way.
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
    /// The elements are untyped objects, left in whatever form Newtonsoft produced from the JSON.
    /// </summary>
    [JsonProperty("socialSharingErrors")]
    public List<object> SocialSharingErrors { get; set; }

    [JsonProperty("title")]
    public string Title { get; set; }

    /// <summary>
    /// Nullable, so an absent count stays null and can be told apart from a playlist that reports 0
    /// tracks.
    /// </summary>
    [JsonProperty("totalTrackCount")]
    public long? TotalTrackCount { get; set; }

    [JsonProperty("version")]
    public string Version { get; set; }

    /// <summary>
    /// Gives for example "Road Trip-42". When TotalTrackCount
    /// is null the count part is left empty.
    /// </summary>
    public override string ToString() => $"{Title}-{TotalTrackCount}";
}
