/*
 * Binds a playlist response: Playlist pairs a FluffyMetadata header with the list of Track entries
 * and the string under the __type key. FluffyMetadata reuses most of FollowedPlaylist's keys but
 * has no bannerImage, fourSquareImage, shareBlurb or sharingUrl, and it adds isCustomerFollowing.
 */
using System;
using System.Collections.Generic;
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AmazonMusic.Models.ResponseModels.Internal;

public class Playlist
{
    [JsonProperty("metadata")]
    public FluffyMetadata Metadata { get; set; }

    /// <summary>
    /// Null when the key is absent, not an empty list, so code that loops over the tracks must
    /// check for null first.
    /// </summary>
    [JsonProperty("tracks")]
    public List<Track> Tracks { get; set; }

    /// <summary>
    /// The JSON key starts with two underscores, and JsonProperty maps it onto an ordinary C# name.
    /// </summary>
    [JsonProperty("__type")]
    public string Type { get; set; }
}

public class FluffyMetadata
{
    [JsonProperty("asin")]
    public string Asin { get; set; }

    [JsonProperty("bannerArt")]
    public Art BannerArt { get; set; }

    [JsonProperty("canEditContents")]
    public bool CanEditContents { get; set; }

    [JsonProperty("canRemovePlaylist")]
    public bool CanRemovePlaylist { get; set; }

    [JsonProperty("canRenamePlaylist")]
    public bool CanRenamePlaylist { get; set; }

    /// <summary>
    /// Kept as a double with no date conversion, like lastModifiedDate below.
    /// </summary>
    [JsonProperty("createdDate")]
    public double CreatedDate { get; set; }

    [JsonProperty("curatedBy")]
    public string CuratedBy { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    [JsonProperty("durationSeconds")]
    public long? DurationSeconds { get; set; }

    [JsonProperty("fourSquareArt")]
    public Art FourSquareArt { get; set; }

    /// <summary>
    /// Non-nullable: false when the key is missing, and a JSON null makes deserialization fail.
    /// </summary>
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

    [JsonProperty("socialSharingErrors")]
    public List<object> SocialSharingErrors { get; set; }

    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("totalTrackCount")]
    public long? TotalTrackCount { get; set; }

    [JsonProperty("version")]
    public string Version { get; set; }
}
