/*
 * Models tracks as the API returns them: a single track, a list of tracks, artwork sizes and remix
 * parent links. Track mixes properties and public fields, and Newtonsoft reads both through their
 * JsonProperty names.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Audius.Api.TrackApi;

internal class Remix_parent
{
    [JsonProperty("track")] public Track_element Track { get; set; }
}

public class Track
{
    [JsonProperty("artwork")]
    public Track_artwork artwork { get; set; }

    [JsonProperty("description")]
    public string description { get; set; }

    [JsonProperty("genre")]
    public string genre { get; set; }

    [JsonProperty("id")]
    public string id { get; set; }


    [JsonProperty("mood")]
    public string mood;

    [JsonProperty("release_date")]
    public string release_date;

    [JsonProperty("repost_count")]
    public int repost_count;

    [JsonProperty("favorite_count")]
    public int favorite_count;

    [JsonProperty("tags")]
    public string tags;

    [JsonProperty("title")]
    public string title;

    /// <summary>
    /// Uses the same User model as the user lookups, so Artist can read its name.
    /// </summary>
    [JsonProperty("user")]
    public User user;

    [JsonProperty("duration")]
    public int duration;

    [JsonProperty("downloadable")]
    public bool downloadable;

    [JsonProperty("play_count")]
    public int play_count;

    /// <summary>
    /// Computed from the nested user record rather than read from JSON; reading it when user is
    /// null throws a NullReferenceException.
    /// </summary>
    [JsonIgnore]
    public string Artist
    {
        get { return user.Name; }
    }
}

public class Tracks_response
{
    /// <summary>
    /// Used for the trending feed and for a playlist's tracks.
    /// </summary>
    [JsonProperty("data")] public List<Track> Tracks { get; set; }
}

public class Track_response
{
    /// <summary>
    /// Used by GetTrack, once per favorite in GetFavoriteTracks.
    /// </summary>
    [JsonProperty("data")] public Track Track { get; set; }
}

public class Track_artwork
{
    [JsonProperty("150x150")] public string X150 { get; set; }

    [JsonProperty("480x480")] public string X480 { get; set; }

    [JsonProperty("1000x1000")] public string X1000 { get; set; }
}

internal class Track_element
{
    [JsonProperty("parent_track_id")] public string Parent_track_id { get; set; }
}
