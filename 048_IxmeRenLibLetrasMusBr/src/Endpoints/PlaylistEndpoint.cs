using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.LetrasMusBr.Models.Playlist;
using IxmeRen.Lib.LetrasMusBr.Models.RequestModels;
using RestSharp;

namespace IxmeRen.Lib.LetrasMusBr.Endpoints;

/// <summary>
/// Endpoint for interacting with the playlist
/// </summary>
public class PlaylistEndpoint : BaseEndpoint
{
    /// <inheritdoc cref="BaseEndpoint"/>
    public PlaylistEndpoint(Models.User.User user, RestClient restClient) 
        : base(user, restClient) { }

    /// <summary>
    /// Requests playlists from the service
    /// </summary>
    /// <returns>User playlists</returns>
    public Task<List<Playlist>> GetPlaylistsAsync()
        => RestSharpRequest.ApiActionAsync<List<Playlist>>(
            new(Data.Endpoints.GetPlaylistsUrl + User.Data.Viewer.UserId + '/'), RestClient);
    
    /// <summary>
    /// Gets the playlist from the service and all songs
    /// </summary>
    /// <param name="id">Playlist id</param>
    /// <returns>Playlist with songs</returns>
    public Task<Playlist> GetPlaylistWithTracksAsync(string id)
        => RestSharpRequest.ApiActionAsync<Playlist>(new(Data.Endpoints.DefaultPlaylistUrl + id + '/'), RestClient);
    
    /// <summary>
    /// Playlist creation
    /// </summary>
    /// <param name="name">Playlist name</param>
    /// <returns>New playlist</returns>
    public Task<Playlist> CreateAsync(string name)
        => RestSharpRequest.ApiActionAsync<Playlist>(
            new RestRequest(Data.Endpoints.CreatePlaylistUrl, Method.Post).WithJsonBody(
                new CreatePlaylistRequestBody(name)), RestClient);

    /// <summary>
    /// Removes the playlist
    /// </summary>
    /// <param name="id">Playlist id</param>
    public Task DeleteAsync(string id)
        => RestSharpRequest.ApiActionAsync<Playlist>(new(Data.Endpoints.DefaultPlaylistUrl + id + '/', Method.Delete), RestClient);

    /// <summary>
    /// Adds songs to a new playlist
    /// </summary>
    /// <param name="playListId"> Playlist id </param>
    /// <param name="name"> Playlist name </param>
    /// <param name="trackIds"> Track Ids</param>
    public Task AddItemAsync(string playListId, string name, List<string> trackIds)
    {
        // Each id must be an integer string; int.Parse throws FormatException or OverflowException
        // before any request is sent.
        var intTrackIds = trackIds.Select(int.Parse).ToList();
        
        // A PUT with the name and the song list, so the songs sent are the ones set on the
        // playlist.
        return RestSharpRequest.ApiActionAsync<Playlist>(
            new RestRequest(Data.Endpoints.DefaultPlaylistUrl + playListId + '/', Method.Put).WithJsonBody(
                new AddItemsRequestBody(name, intTrackIds)), RestClient);
    }
}
