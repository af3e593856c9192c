/*
 * Maps the account JSON returned by sign-in, which also appears nested in tracks and playlists. A
 * non-null Id is the library's sign-in check. Permalink builds the playlist and likes URLs, and
 * PlaylistCount and LikesCount set how many pages those listings request.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.HearthisAt.Models;

public class User
{
    /// <summary>
    /// Null here means no sign-in; both paged listings return null in that case.
    /// </summary>
    [JsonProperty("id")] public string Id { get; set; }

    [JsonProperty("permalink")] public string Permalink { get; set; }

    [JsonProperty("username")] public string Username { get; set; }

    [JsonProperty("caption")] public string Caption { get; set; }

    [JsonProperty("uri")] public string Uri { get; set; }

    [JsonProperty("permalink_url")] public string PermalinkUrl { get; set; }

    [JsonProperty("thumb_url")] public string ThumbUrl { get; set; }

    [JsonProperty("avatar_url")] public string AvatarUrl { get; set; }

    /// <summary>
    /// A C# name cannot start with a digit, so the 720p_url key maps to Url720p.
    /// </summary>
    [JsonProperty("720p_url")] public string Url720p { get; set; }

    [JsonProperty("background_url")] public string BackgroundUrl { get; set; }

    [JsonProperty("description")] public string Description { get; set; }

    [JsonProperty("geo")] public string Geo { get; set; }

    [JsonProperty("track_count")] public int TrackCount { get; set; }

    /// <summary>
    /// Drives paging: a count of 0 still yields one request because the loop is a do-while.
    /// </summary>
    [JsonProperty("playlist_count")] public int PlaylistCount { get; set; }

    [JsonProperty("likes_count")] public int LikesCount { get; set; }

    [JsonProperty("followers_count")] public int FollowersCount { get; set; }

    [JsonProperty("following_count")] public int FollowingCount { get; set; }

    [JsonProperty("following")] public bool Following { get; set; }

    [JsonProperty("premium")] public bool Premium { get; set; }

    [JsonProperty("allow_push")] public int AllowPush { get; set; }

    [JsonProperty("email")] public string Email { get; set; }

    [JsonProperty("locale")] public string Locale { get; set; }

    [JsonProperty("secret")] public string Secret { get; set; }

    [JsonProperty("key")] public string Key { get; set; }
}
