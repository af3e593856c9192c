using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Lib.Anghami.Models;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Endpoints;

/// <summary>
/// The favorites side of <see cref="Abstractions.ITrackEndpoint"/>: liked songs, changed one song per
/// request.
/// </summary>
public partial class TrackEndpoint
{
    public Task<IEnumerable<Track>> SearchTracks(string searchCriteria) => SearchTrack(searchCriteria);

    /// <summary>
    /// The songs of the account's liked-songs playlist, which the playlist library holds.
    /// </summary>
    public async Task<IEnumerable<Track>> GetTracksAsync()
    {
        var playlists = await new PlaylistEndpoint(RequestBuilder).GetMyAnghamiPlaylistAsync().ConfigureAwait(false);
        return playlists.SelectMany(x => x.Tracks ?? Enumerable.Empty<Track>()).ToList();
    }

    public async Task AddTrackToFavorites(IEnumerable<string> tracksIds)
    {
        foreach (var id in tracksIds)
            await AddTrackAsync(id).ConfigureAwait(false);
    }

    public async Task RemoveTrackFromFavorites(IEnumerable<string> tracksIds)
    {
        foreach (var id in tracksIds)
        {
            var body = new Dictionary<string, string>
            {
                { "songId", id },
                { "action", "unlike" }
            };
            _ = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.LIKEsong, Method.Post, body).ConfigureAwait(false);
        }
    }
}
