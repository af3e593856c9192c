/*
 * Maps one playlist entry from a JSON response through Newtonsoft.Json, and each property's
 * JsonProperty attribute binds it to a camelCase key, so the C# names can differ from the wire
 * names. It has the same artwork, permission, date and count members as OwnedPlaylist, and adds
 * asin, curatedBy, description, marketplaceId and sharingUrl.
 */
using System;
using System.Collections.Generic;
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AmazonMusic.Models.ResponseModels.Internal;

public class FollowedPlaylist
{
    [JsonProperty("asin")]
    public string Asin { get; set; }

    [JsonProperty("bannerArt")]
    public Art BannerArt { get; set; }

    [JsonProperty("bannerImage")]
    public Image BannerImage { get; set; }

    /// <summary>
    /// The three can* flags are non-nullable bools: an absent key leaves false, but a JSON null
    /// makes deserialization fail.
    /// </summary>
    [JsonProperty("canEditContents")]
    public bool CanEditContents { get; set; }

    [JsonProperty("canRemovePlaylist")]
    public bool CanRemovePlaylist { get; set; }

    [JsonProperty("canRenamePlaylist")]
    public bool CanRenamePlaylist { get; set; }

    /// <summary>
    /// Held as a double with no date conversion, so the number is kept exactly as sent;
    /// lastModifiedDate is read the same way.
    /// </summary>
    [JsonProperty("createdDate")]
    public double CreatedDate { get; set; }

    [JsonProperty("curatedBy")]
    public string CuratedBy { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    /// <summary>
    /// Nullable, so an absent or null value stays null rather than becoming 0; totalTrackCount
    /// follows the same rule.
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

    [JsonProperty("sharingUrl")]
    public string SharingUrl { get; set; }

    /// <summary>
    /// The element type is object, so each entry holds whatever token or primitive the JSON gave,
    /// and readers must check its type themselves.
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
