/*
 * Contract for asynchronously turning a URL string into a list of Track models.
 */
using IxmeRen.Lib.Napster.Data.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Napster.UrlParser.Interfaces
{
    public interface INapsterTrackParser
    {
        Task<List<Track>> ParseTracks(string url);
    }
}
