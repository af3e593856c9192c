/*
 * Declares the contracts of the endpoints: the account, the artist library, tracks, playlists and
 * anonymous catalogue search, each returning a task. The aliases pin FilterList and Track to the
 * internal request models and the three playlist results to ResponseModels, so these signatures
 * mean those types whatever else the imported namespaces hold.
 */
using AmazonMusic.Models;
using AmazonMusic.Models.RequestModels.Internal;
using AmazonMusic.Models.ResponseModels;
using IxmeRen.Lib.AmazonMusic.Models;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.Models;
using FilterList = AmazonMusic.Models.RequestModels.Internal.FilterList;
using Track = AmazonMusic.Models.RequestModels.Internal.Track;
using PlaylistsByIdV2 = AmazonMusic.Models.ResponseModels.PlaylistsByIdV2;
using OwnedPlaylistsInLibrary = AmazonMusic.Models.ResponseModels.OwnedPlaylistsInLibrary;
using FollowedPlaylistsInLibrary = AmazonMusic.Models.ResponseModels.FollowedPlaylistsInLibrary;

namespace AmazonMusic.Abstractions;

public interface IUserEndpoint
{
    Task<AccountInfo> GetAccountInfoAsync();
}

public interface IArtistEndpoint
{
    Task<List<LibraryArtist>> GetArtistsAsync();

    Task<SendResponse> FollowArtistsByAsin(IEnumerable<string> asinList);
}

public interface ITrackEndpoint
{
    Task<Tracks> GetTracks(IEnumerable<FilterList> asin);

    Task<List<LibraryTrack>> GetLikedTracks();

    Task<List<LibraryTrack>> GetHistory();

    Task<List<LibraryTrack>> GetPurchased();

    Task<TrackIdsByAsin> GetTrackIdsByAsin(IEnumerable<string> asinList);

    Task<SendResponse> InsertTracksByAsin(IEnumerable<string> asinList);

    /// <summary>
    /// Library tracks are named by Guid here and catalogue tracks by string in the next method, so
    /// the two confirmations take differently typed ids for the same playlist Guid.
    /// </summary>
    Task<AppendTracksToPlaylistResponse> ConfirmLibraryTracksByAsin(Guid plId, IEnumerable<Guid> ids);

    Task<AppendTracksToPlaylistResponse> ConfirmCatalogTracksByAsin(Guid plId, IEnumerable<string> ids);

    Task AddTracksToPlaylist(Guid playlistId, string playlistTitle, IEnumerable<string> ids);

    Task DelTrackById(string trackId);
}

public interface IPlaylistEndpoint
{
    Task<OwnedPlaylistsInLibrary?> GetPlaylistsInLibrary();

    Task<OwnedPlaylistsInLibrary?> GetPlaylistsInLibrary(int entryOffset);

    Task<FollowedPlaylistsInLibrary?> GetFollowedPlaylistsInLibrary();

    Task<List<LibraryPlaylist>> GetRecommendedPlaylists();

    Task<PlaylistsByIdV2?> GetTracksOfPlaylistsById(IEnumerable<string> playlistIds, string? token);

    Task<PlaylistsByIdV2?> GetAllTracksOfPlaylistsById(IEnumerable<string> playlistIds);

    /// <summary>
    /// Takes the internal request Track model through the alias, not a response track.
    /// </summary>
    Task<CreatedPlaylist?> CreatePlaylist(string title, List<Track> tracks);

    Task<PlaylistDeleteResult?> DelPlaylistsById(IEnumerable<string> playlistsIdList);

    /// <summary>
    /// Takes the playlist's version along with the track ids, so a caller has to supply it with
    /// every removal.
    /// </summary>
    Task DelTracksFromPlaylist(string playlistID, IEnumerable<string> trackIdList, string playlistVersion);
}

/// <summary>
/// Searches the catalogue without signing in.
/// </summary>
public interface IAnonymousSearcher<T>
{
    /// <summary>
    /// T is whatever the implementing searcher returns, so each item type can choose its own result
    /// shape.
    /// </summary>
    Task<T> AnonymousSearch(string title);
}
