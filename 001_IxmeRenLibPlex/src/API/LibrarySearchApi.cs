/*
 * Searches the selected server's library for tracks: picks a live connection, runs a "track"
 * search through SearchHelper, and returns the results as a list.
 */
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.TrackModels;

namespace IxmeRen.Lib.Plex.API;

public class LibrarySearchApi : ApiBase
{
    public LibrarySearchApi(UserContainer container)
        : base(container)
    {
    }

    public async Task<IEnumerable<Track>> SearchLocalTracks(string query)
    {
        // Read once so that the connection and the search use the same server.
        var server = CurrentServer;
        var connection = ServerConnectionProvider.GetAliveConnection(server);

        var searchResult = await SearchHelper.SearchInLibrary<Track>(query, server, connection, "track");

        return searchResult.ToList();
    }
}
