using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Lib.Gaana.Models;
namespace IxmeRen.Lib.Gaana.Abstractions;

public interface IPlaylist
{
    /// <summary>
    /// Gets all playlists for the currently authenticated user.
    /// </summary>
    Task<List<Playlist>> GetPlaylists();

    /// <summary>
    /// Deletes a playlist by id.
    /// </summary>
    /// <param name="playlistId">The identifier of the playlist to delete.</param>
    Task DeletePlaylist(string playlistId);

    /// <summary>
    /// When audioIds is null, only the title is passed; tracks are optional.
    /// </summary>
    Task EditPlaylist(string playlistId, string title, IEnumerable<string>? audioIds = null);
}
