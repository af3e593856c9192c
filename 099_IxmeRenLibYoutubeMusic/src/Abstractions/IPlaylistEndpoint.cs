/*
 * Declares asynchronous playlist operations: searching, reading playlist and podcast data, listing
 * library, created, saved and curated playlists, creating and deleting playlists, and changing
 * their items and settings.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems;
using IxmeRen.Lib.YoutubeMusic.Enum;
using IxmeRen.Lib.YoutubeMusic.Models;

namespace IxmeRen.Lib.YoutubeMusic.Abstractions;

public interface IPlaylistEndpoint
{
    Task DeletePlaylistAsync(string playlistId);
    Task<IEnumerable<YoutubePlaylist>> SearchPlaylistAsync(string query);
    Task<YoutubePlaylistData> GetPlaylistDataAsync(string playlistId);
    Task<YoutubePlaylistData> GetPodcastDataAsync(string podcastId);
    Task<List<YoutubePlaylist>> GetPlaylistsAsync();
    Task<List<YoutubePlaylist>> GetCreatedPlaylistsAsync();
    Task<List<YoutubePlaylist>> GetSavedPlaylistsAsync();
    Task<List<YoutubePlaylist>> GetFeaturedPlaylists();
    Task<List<YoutubePlaylist>> GetCommunityPlaylists();
    Task<List<YoutubePlaylist>> GetAllHitsCharts();
    Task<List<YoutubePlaylist>> GetPodcastsAsync();
    Task AddPlaylistItemsAsync(string playlistId, IEnumerable<string> ids);
    /// <summary>
    /// The new playlist's visibility comes from PlaylistCreationType: public, private or unlisted.
    /// </summary>
    Task<YoutubePlaylist> CreatePlaylistAsync(string title, string description, PlaylistCreationType type);
    Task DeletePlaylistItemsAsync(string playlistId, IEnumerable<string> ids);

    /// <summary>
    /// Every setting has a nullable parameter defaulting to null, so a caller passes only the
    /// values it wants to change.
    /// </summary>
    Task PlaylistUpdate(string playlistId, string? newName = null, bool? newPublic = null,
        bool? newCollaborative = null, string? newDescription = null);
    Task<List<YoutubePlaylist>> GetMixes();
    /// <summary>
    /// Unlike the other listing methods here, this one takes a video id as its seed.
    /// </summary>
    Task<List<YoutubePlaylist>> GetRecommendedPlaylists(string videoId);
    Task<List<YoutubePlaylist>> GetRadios();
}
