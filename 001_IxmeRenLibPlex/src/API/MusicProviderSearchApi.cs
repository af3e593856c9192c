/*
 * Searches the music provider for tracks through SearchHelper, using the current user's token and
 * the track hub type.
 */
using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.TrackModels;

namespace IxmeRen.Lib.Plex.API;

public class MusicProviderSearchApi(UserContainer container) : ApiBase(container)
{
    public Task<IEnumerable<Track>> SearchTracks(string query)
    {
        return SearchHelper.SearchInMusicProvider<Track>(query, CurrentUser.AuthToken, HubTypes.Tracks);
    }
}
