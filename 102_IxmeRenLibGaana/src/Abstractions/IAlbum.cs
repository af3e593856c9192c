using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Lib.Gaana.Models;

namespace IxmeRen.Lib.Gaana.Abstractions;

public interface IAlbum
{
    /// <summary>
    /// Gets all user albums for the currently authenticated user.
    /// </summary>
    Task<List<Album>> GetAlbums();
    /// <summary>
    /// The status string decides add or remove; its accepted values are not defined here.
    /// </summary>
    Task AddRemoveAlbum(string albumId, string status);
}
