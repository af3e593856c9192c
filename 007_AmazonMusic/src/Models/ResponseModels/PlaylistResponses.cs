using Newtonsoft.Json;
using Playlist = AmazonMusic.Models.ResponseModels.Internal.Playlist;

namespace AmazonMusic.Models.ResponseModels;

/// <summary>
/// A page of the playlists the user owns, and how many there are in all.
/// </summary>
public class OwnedPlaylistsInLibrary : AmazonMusic.Models.OwnedPlaylistsInLibrary
{
}

/// <summary>
/// A page of the playlists the user follows.
/// </summary>
public class FollowedPlaylistsInLibrary : AmazonMusic.Models.FollowedPlaylistsInLibrary
{
}

/// <summary>
/// Page of playlists fetched by id with their tracks; a large playlist can be split across pages.
/// </summary>
public class PlaylistsByIdV2
{
    [JsonProperty("errors")]
    public AmazonMusic.Models.Errors Errors { get; set; }

    [JsonProperty("isLastPlaylistSplit")]
    public bool IsLastPlaylistSplit { get; set; }

    [JsonProperty("nextPageToken")]
    public string NextPageToken { get; set; }

    [JsonProperty("playlists")]
    public List<Playlist> Playlists { get; set; } = new();

    [JsonProperty("resyncLastPlaylistOnPreviousPage")]
    public bool ResyncLastPlaylistOnPreviousPage { get; set; }
}
