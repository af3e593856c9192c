/*
 * Contract for asynchronously turning a URL string into a Playlist.
 */
using IxmeRen.Lib.Napster.Data.Models;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Napster.UrlParser.Interfaces
{
    public interface INapsterPlayListParser
    {
        Task<Playlist> ParsePlayList(string url);
    }
}
