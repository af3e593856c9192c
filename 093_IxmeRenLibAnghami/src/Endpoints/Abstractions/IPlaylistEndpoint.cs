/*
 * Declares playlist creation, listing of user and library playlists, track lookup, and opening a
 * playlist by id. OpenPlaylistAsync requests page 1 of 1 unless told otherwise.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami.Models;
using IxmeRen.Lib.Anghami.Models.Response;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

public partial interface IPlaylistEndpoint
{
    Task<CreatedPlaylistResponse> CreatePlaylistAsync(string playlistName, string playlistDescription);
    Task<IEnumerable<Playlist>> GetMyAnghamiPlaylistAsync();
    Task<IEnumerable<Playlist>> GetMyPlaylistsAsync();
    Task<IEnumerable<Track>> GetPlaylistTrackAsync(string playlistId);
    Task<IList<Playlist>?> OpenPlaylistAsync(string playlistId, int pageNum=1, int numPages=1);
}
