/*
 * Models the user records the API returns. User is shared by the full user lookup, by Track.user
 * and by PlaylistBaseInfo, while UserInfo is the session state Client keeps after Login.
 * UsersResponse and Users_response have the same shape, and User_response wraps a single user.
 */
using Newtonsoft.Json;
using IxmeRen.Lib.Audius.Api.PlaylistApi;

namespace IxmeRen.Lib.Audius.Api;

public class Cover_photo
{
    [JsonProperty("640x")] public string X640 { get; set; }

    [JsonProperty("2000x")] public string X2000 { get; set; }
}

public class Profile_picture
{
    [JsonProperty("150x150")] public string X150 { get; set; }

    [JsonProperty("480x480")] public string X480 { get; set; }

    [JsonProperty("1000x1000")] public string X1000 { get; set; }
}

public class User
{
    [JsonProperty("album_count")] public int AlbumCount { get; set; }

    [JsonProperty("bio")] public string Bio { get; set; }

    [JsonProperty("cover_photo")] public Cover_photo CoverPhoto { get; set; }

    [JsonProperty("followee_count")] public int FolloweeCount { get; set; }

    [JsonProperty("follower_count")] public int FollowerCount { get; set; }

    [JsonProperty("handle")] public string Handle { get; set; }

    [JsonProperty("handle_lc")] public string HandleLc { get; set; }

    [JsonProperty("id")] public string Id { get; set; }

    [JsonProperty("is_verified")] public bool IsVerified { get; set; }

    [JsonProperty("location")] public string Location { get; set; }

    [JsonProperty("name")] public string Name { get; set; }

    /// <summary>
    /// Copied into UserInfo.Wallet at login; GetJsonPlaylists later looks up the account and its
    /// playlists by this value.
    /// </summary>
    [JsonProperty("wallet")] public string Wallet { get; set; }

    [JsonProperty("playlist_count")] public int PlaylistCount { get; set; }

    /// <summary>
    /// GetProfilePicture returns the 150x150 entry of the first user in the response.
    /// </summary>
    [JsonProperty("profile_picture")] public Profile_picture ProfilePicture { get; set; }

    [JsonProperty("repost_count")] public int RepostCount { get; set; }

    [JsonProperty("track_count")] public int TrackCount { get; set; }

    [JsonProperty("playlist_library")] public PlaylistLibrary PlaylistLibrary { get; set; }
}

/// <summary>
/// Built by Client.Login, which takes ApiUserId from the credentials and then Name and Wallet from
/// the first user of the full lookup; LogOut sets it back to null.
/// </summary>
public class UserInfo
{
    [JsonProperty("api_user_id")] public string ApiUserId { get; set; }

    [JsonProperty("wallet")] public string Wallet { get; set; }

    [JsonProperty("name")] public string Name { get; set; }
}

public class UsersResponse
{
    [JsonProperty("data")] public List<User> Data { get; set; }
}

public class User_response
{
    [JsonProperty("data")] public User Data { get; set; }
}

public class Users_response
{
    [JsonProperty("data")] public List<User> Data { get; set; }
}
