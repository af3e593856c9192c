/*
 * Declares asynchronous track search by query, playlist creation by title returning a string, and
 * adding optional track strings to a playlist.
 */
using IxmeRen.Lib.Gaana.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Gaana.Abstractions
{
    public interface ITransfer
    {

        Task<IEnumerable<Track>> SearchTrackAsync(string query);
        Task<string> CreatePlaylistAsync(string title);
        Task AddToPlaylistAsync(string playlistId, IEnumerable<string>? tracks = null);
    }
}
