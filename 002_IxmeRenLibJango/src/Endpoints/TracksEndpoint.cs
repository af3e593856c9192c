/*
 * Reads, searches and edits the account's favourite tracks over HTTP. Favourites are read page by
 * page with the account cookie, search sends an escaped query without the cookie, and adding or
 * removing a favourite posts the song id with cookie and CSRF token through one shared method that
 * picks the path from the action.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Jango.Endpoints.Base;
using IxmeRen.Lib.Jango.Enums;
using IxmeRen.Lib.Jango.Models;
using IxmeRen.Lib.Jango.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.Jango.Endpoints;

public class TracksEndpoint : BaseEndpoint
{
    public TracksEndpoint(JangoCreds creds)
        : base(creds)
    {
    }

    public async Task<List<JangoTrack>> GetFavouriteTracks()
    {
        var result = new List<JangoTrack>();

        var page = 1;

        while (true)
        {
            var request = new RestRequest("https://www.jango.com/song_ratings/favorites.json")
                .AddQueryParameter("page", page)
                .AddHeader("Cookie", Creds.CookieString);

            var pages = (await ExecuteRequest<FavoritesResponseModel>(request));

            var pagesCount = pages.PagesCount;

            result.AddRange(pages.Tracks);

            // The page counter is incremented before the comparison, so the loop stops once the
            // next page number exceeds the reported count: with pages 3, pages 1 to 3 are fetched,
            // and a count of 0 still fetches page 1.
            if (pagesCount < ++page)
            {
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// The criteria are escaped and put into the query string.
    /// </summary>
    public async Task<List<JangoTrack>?> SearchTracks(string criteria)
    {
        var request = new RestRequest("https://www.jango.com/songs/search?search=" + Uri.EscapeDataString(criteria) + "&search_type=song");

        return (await ExecuteRequest<SearchResponseModel>(request)).Tracks;
    }

    public Task AddTrackToFavorites(string trackId) => ManageFavorites(trackId, FavoritesAction.Add);

    public Task RemoveTrackFromFavorites(string trackId) => ManageFavorites(trackId, FavoritesAction.Remove);

    private Task ManageFavorites(string id, FavoritesAction action)
    {
        // Add selects the add_favorite path and Remove selects delete_favorite; the song id is
        // written unquoted into the JSON body, so it appears there as a bare value.
        var request = new RestRequest("https://pt.jango.com/song_ratings/" + (action == FavoritesAction.Add ? "add_favorite" : "delete_favorite"), Method.Post)
            .AddHeader("Cookie", Creds.CookieString)
            .AddHeader("X-CSRF-Token", Creds.CsrfToken)
            .AddHeader("X-Requested-With", "XMLHttpRequest")
            .AddJsonBody("{\"song_id\":" + id + "}");

        return RestSharpRequest.ApiActionRaw(request, Client);
    }

    /// <summary>
    /// Typed requests go through the shared RestSharpRequest helper with this instance's client.
    /// </summary>
    private Task<T?> ExecuteRequest<T>(RestRequest request)
    {
        return RestSharpRequest.ApiActionAsync<T>(request, Client);
    }
}
