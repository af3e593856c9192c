/*
 * Wraps the Hungama HTTP endpoints for one user behind a single RestClient. Each method builds a
 * URL from HungamaUrls, prepares a request, sends it through the RestSharpRequest helpers and
 * unwraps the nested response models into plain items. AuthorizeAsync should run first, because
 * every other call reads the user id it stores. Before that, requests are built with an empty id.
 * Searches keep only items of the requested type, and track results have their subtitles trimmed.
 */
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Hungama.Constants;
using IxmeRen.Lib.Hungama.Models;
using IxmeRen.Lib.Hungama.Models.Base;
using IxmeRen.Lib.Hungama.Models.RequestModels;
using IxmeRen.Lib.Hungama.Models.Responses;
using IxmeRen.Lib.Hungama.Models.Responses.Base;
using RestSharp;
using System.Net;

namespace IxmeRen.Lib.Hungama
{
    public class HungamaApi
    {
        private readonly RestClient _client = new();
        /// <summary>
        /// Empty until AuthorizeAsync runs; every URL and request body below embeds it.
        /// </summary>
        private string _userId = string.Empty;

        public async Task<Models.Creds.UserResult> AuthorizeAsync(string userId)
        {
            // The id is stored before the profile request, so it stays set even if the call below
            // throws.
            _userId = userId;

            var request = RestSharpRequest.RequestPrepare(HungamaUrls.GetProfileUrl(userId), Method.Get);
            var result = await RestSharpRequest.ApiActionAsync<Models.Creds.ProfileUserInfo>(request, _client);
            // An empty result list yields null, which becomes an AuthorizationException.
            return result.Result.FirstOrDefault() ?? throw new AuthorizationException("Authorization failed");
        }

        public bool IsAuthorized()
        {
            // Only checks that an id was stored; it does not look at the profile result.
            return !string.IsNullOrEmpty(_userId);
        }

        public async Task<List<HungamaItemBase>> GetPlaylistsAsync()
        {
            var request = RestSharpRequest.RequestPrepare(HungamaUrls.GetPlaylistsUrl(_userId), Method.Get);
            var result = await RestSharpRequest.ApiActionAsync<HungamaPlaylistsResponse>(request, _client);
            // Each playlist arrives inside its own data wrapper, so the inner item is taken from
            // each one.
            return result.Data.Select(x => x.Data!).ToList();
        }

        public async Task<List<HungamaTrack>> GetPlaylistTracksAsync(string playlistId)
        {
            var request = RestSharpRequest.RequestPrepare(HungamaUrls.GetPlaylistTracksUrl(playlistId, _userId), Method.Get);
            var result = await RestSharpRequest.ApiActionAsync<HungamaPlaylistTracksResponse>(request, _client);
            // Tracks sit at data.body.rows, and each row wraps one track under its own data field.
            return result.Data.Body.Rows.Select(x => x.Data).ToList();
        }

        public async Task<HungamaItemBase> CreatePlaylistAsync(string playlistTitle)
        {
            var request = RestSharpRequest.RequestPrepare(HungamaUrls.GetPlaylistCreateUrl(_userId), Method.Post)
                .WithJsonBody(new HungamaCreatePlaylistBody(playlistTitle, true, _userId));
            var result = await RestSharpRequest.ApiActionAsync<HungamaResponse<HungamaItemBase>>(request, _client);
            return result.Data;
        }

        public async Task AddTrackToPlaylistAsync(string playlistId, string trackId)
        {
            var request = RestSharpRequest.RequestPrepare(HungamaUrls.GetAddTrackToPlaylistUrl(playlistId, _userId), Method.Post)
                .WithJsonBody(new HungamaAddTrackToPlaylistBody(playlistId, trackId, _userId));
            // The call's result is discarded, so the method returns nothing.
            await RestSharpRequest.ApiActionRaw(request, _client);
        }

        public async Task<List<HungamaTrack>> SearchTracksAsync(string query)
        {
            var result = await SearchItem<HungamaTrack>(query, MediaITypes.SearchTrackIType);

            foreach (var track in result)
            {
                // Changes each track in place; a subtitle "Song • X" becomes "X".
                track.FormatSubtitle();
            }

            return result;
        }

        private async Task<List<T>> SearchItem<T>(string query, int iType) where T : HungamaItemBase
        {
            var request = RestSharpRequest.RequestPrepare(HungamaUrls.GetSearchUrl(query, _userId), Method.Get);
            var result = await RestSharpRequest.ApiActionAsync<HungamaSearchResponse<T>>(request, _client);
            // Search results mix item kinds; only entries whose itype equals iType are kept, for
            // example 8 when called from SearchTracksAsync.
            return result.Data.Body.All.Where((x) => x.Itype == iType).Select(item => item.Data).ToList();
        }
    }
}
