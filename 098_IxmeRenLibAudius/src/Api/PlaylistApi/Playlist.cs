/*
 * Models playlists as the API returns them, along with their artwork sizes and the library entries
 * nested in a user record. PlaylistResponse is what resolving a permalink yields, and Client takes
 * only its first element.
 */
using IxmeRen.Lib.Audius.Api.TrackApi;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Audius.Api.PlaylistApi;

public class LibraryContent
{
    [JsonProperty("type")] public string Type { get; set; }

    /// <summary>
    /// An int, unlike Playlist.Id, which is a string.
    /// </summary>
    [JsonProperty("playlist_id")] public int PlaylistId { get; set; }
}

public class Playlist
{
    [JsonProperty("artwork")] public Playlist_artwork Artwork { get; set; }

    [JsonProperty("description")] public string Description { get; set; }

    [JsonProperty("id")] public string Id { get; set; }

    [JsonProperty("is_album")] public bool IsAlbum { get; set; }

    /// <summary>
    /// PermalinkHandler.GetFullPermalink appends the id to this when it is missing, before the
    /// permalink is resolved.
    /// </summary>
    [JsonProperty("permalink")] public string Permalink { get; set; }

    [JsonProperty("playlist_name")] public string Title { get; set; }

    [JsonProperty("repost_count")] public int RepostCount { get; set; }

    [JsonProperty("favorite_count")] public int FavoriteCount { get; set; }

    [JsonProperty("total_play_count")] public int TotalPlayCount { get; set; }

    /// <summary>
    /// Never filled from JSON. It starts as an empty list so GetReposts can AddRange into it, and
    /// Client replaces it with the fetched tracks.
    /// </summary>
    [JsonIgnore] public List<Track> Tracks = new();
}

public class PlaylistBaseInfo
{
    [JsonProperty("name")] public string Name { get; set; }

    [JsonProperty("id")] public string Id { get; set; }

    [JsonProperty("user")] public User User { get; set; }

    [JsonProperty("is_album")] public bool IsAlbum { get; set; }
}

public class PlaylistLibrary
{
    [JsonProperty("contents")] public List<LibraryContent> Contents { get; set; }
}

public class Playlist_artwork
{
    [JsonProperty("150x150")] public string X150 { get; set; }

    [JsonProperty("480x480")] public string X480 { get; set; }

    [JsonProperty("1000x1000")] public string X1000 { get; set; }
}

public class PlaylistResponse
{
    [JsonProperty("data")] public List<Playlist> Playlists { get; set; }
}
