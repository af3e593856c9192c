/*
 * Handles the favourites list and track search. Favourites are the playlist with the fixed
 * FavoritesPlaylistId, so reading, adding and deleting them go through the same listing URL and
 * version lookup as other playlists. Adding is delegated to AddTrackToPlaylist in the base class.
 * Search uses the shared search URL and maps only the first entry of each result group.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Joox.Endpoints.Base;
using IxmeRen.Lib.Joox.Extensions;
using IxmeRen.Lib.Joox.Models;
using IxmeRen.Lib.Joox.Models.RequestModels;
using IxmeRen.Lib.Joox.Models.ResponseModels;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Joox.Endpoints
{
    public class TrackEndpoint : TrackEndpointBase
    {
        private const string TracksSearchType = "0";
        private const string TracksType = "3";
        private const int FavoritesPlaylistId = 201;
        private const string GetUrl = "https://api.joox.com/web-fcgi-bin/web_getfav";
        private const string DelUrl = "https://api.joox.com/web-fcgi-bin/web_fav_del_song";
        public TrackEndpoint(JooxCreds creds) : base(creds)
        {
        }

        public async Task<List<JooxTrack>> GetFavouriteTracks()
        {
            // Here listid and reqtype are written into the URL string itself, together with wmid
            // and session key, rather than added as request query parameters.
            var url = GetUrlWithCreds(GetUrl)
                .SetUrlParameter("listid", FavoritesPlaylistId.ToString())
                .SetUrlParameter("reqtype", TracksType);
            var request = RestSharpRequest.RequestPrepare(url)
                .AddAuthCookie(Creds);

            var response = await RestSharpRequest.ApiActionAsync<TracksResponseModel>(request);

            return response.Tracks.Select(x => new JooxTrack
            {
                Id = x.Id,
                Name = x.Title.Base64Decode(),
                Album = x.Album.Base64Decode(),
                Artist = x.Artist.Base64Decode(),
                DurationInSeconds = int.Parse(x.DurationInSeconds)
            }).ToList();
        }

        public async Task<List<JooxTrack>> SearchTracks(string song)
        {
            var request = RestSharpRequest.RequestPrepare(SearchUrl.SetUrlParameter("key", song)
                .SetUrlParameter("type", TracksSearchType))
                .AddAuthCookie(Creds);

            var response = await RestSharpRequest.ApiActionAsync<SearchResponseModel>(request);

            // Each element of response.Tracks is itself a collection, and only its first item is
            // used. An empty group makes First throw, and Artist is null when that item lists no
            // artists.
            return response.Tracks.Select(x => new JooxTrack
            {
                Id = x.First().Id,
                Name = x.First().Name,
                Album = x.First().Album,
                AlbumId = x.First().AlbumId,
                Artist = x.First().Artists?.FirstOrDefault()?.Name,
                DurationInSeconds = x.First().DurationInSeconds,
                Images = x.First().Images
            }).ToList();
        }

        public Task AddTrackToFavorites(string trackId)
        {
            // Wraps the single id in a list so the base method's multi-track request model is
            // reused.
            return AddTrackToPlaylist(FavoritesPlaylistId.ToString(), new List<string> { trackId });
        }

        /// <summary>
        /// The versions sent with the deletion are the favourites playlist's, picked by its fixed id.
        /// </summary>
        public async Task DeleteTrack(string id)
        {
            var playlists = await GetPlaylistsData();
            // Throws InvalidOperationException if the listing has no playlist with the favourites
            // id, before the delete request is built.
            var requiredPlaylist = playlists.Data.First(x => x.Id == FavoritesPlaylistId.ToString());

            var url = GetUrlWithCreds(DelUrl);
            var requestModel = PlaylistManagementRequestModel.GetTracksManagementInstance(FavoritesPlaylistId,
                                    id, requiredPlaylist.DetailVer, requiredPlaylist.MetaVer, Creds.Wmid);

            var request = RestSharpRequest.RequestPrepare(url, Method.Post)
                .WithJsonBody(requestModel)
                .AddAuthCookie(Creds);

            await RestSharpRequest.ApiActionRaw(request);
        }
    }
}
