using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Lib.Anghami.Models;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Endpoints;

/// <summary>
/// The transfer side of <see cref="Abstractions.IPlaylistEndpoint"/>, on the calls of the library side.
/// </summary>
public partial class PlaylistEndpoint
{
    public async Task<string> CreatePlaylist(string title)
    {
        var created = await CreatePlaylistAsync(title, string.Empty).ConfigureAwait(false);
        return created?.Playlist?.Id;
    }

    /// <summary>
    /// Puts the songs into the playlist in one request, their ids joined with commas.
    /// </summary>
    public async Task AddTracksToPlaylist(string playlistId, IEnumerable<string> tracksIds)
    {
        var body = new Dictionary<string, string>
        {
            { "playlistId", playlistId },
            { "songId", string.Join(",", tracksIds) }
        };
        _ = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.PUTplaylist, Method.Post, body).ConfigureAwait(false);
    }

    public Task<IEnumerable<Playlist>> GetPlaylistsAsync() => GetMyPlaylistsAsync();

    public async Task<IEnumerable<Track>> GetPlaylistTracksAsync(string playlistId) =>
        await GetPlaylistTrackAsync(playlistId).ConfigureAwait(false) ?? Enumerable.Empty<Track>();
}
