/*
 * Lists, reads, creates and deletes the user's playlists. GetPlaylists reuses the base listing and
 * then fetches each playlist's tracks through GetPlaylistTracks, which queries the same listing
 * URL with a different reqtype and a listid. Titles and album and artist names arrive
 * Base64-encoded and are decoded here. Deletion looks up the playlist's version values first, as
 * adding tracks does in the base class.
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
    public class PlaylistEndpoint : TrackEndpointBase
    {
        private const string TracksType = "3";
        private const string DeleteUrl = "https://api.joox.com/web-fcgi-bin/web_fav_del_dir";
        private const string CreateUrl = "https://api.joox.com/web-fcgi-bin/web_fav_add_dir";


        public PlaylistEndpoint(JooxCreds creds) : base(creds)
        {
        }

        public async Task<List<JooxPlaylist>> GetPlaylists()
        {
            var playlistsResponse = await GetPlaylistsData();
            // ToList starts one track request per playlist at once, and WhenAll returns the
            // results in the order of playlistsResponse.Data. If any of those requests fails,
            // awaiting WhenAll throws.
            var playlists = await Task.WhenAll(
                playlistsResponse.Data.Select(async x => new JooxPlaylist
                {
                    Id = x.Id,
                    Title = x.Title.Base64Decode(),
                    Image = x.Image,
                    Tracks = await GetPlaylistTracks(x.Id)
                }).ToList()
            );

            return playlists.ToList();
        }

        public async Task<List<JooxTrack>> GetPlaylistTracks(string id)
        {
            var request = RestSharpRequest.RequestPrepare(GetUrlWithCreds(GetPlaylistsUrl), Method.Get)
                .AddQueryParameter("listid", id)
                .AddQueryParameter("reqtype", TracksType)
                .AddAuthCookie(Creds);

            var response = await RestSharpRequest.ApiActionAsync<TracksResponseModel>(request);

            // DurationInSeconds arrives as a string, and int.Parse throws on a non-numeric value,
            // which fails the whole list.
            return response.Tracks.Select(x => new JooxTrack
            {
                Id = x.Id,
                Name = x.Title.Base64Decode(),
                Album = x.Album.Base64Decode(),
                Artist = x.Artist.Base64Decode(),
                DurationInSeconds = int.Parse(x.DurationInSeconds)
            }).ToList();
        }

        public async Task DeletePlaylist(string id)
        {
            var playlists = await GetPlaylistsData();
            // The id must match a listed playlist, or First throws before any delete request is
            // sent.
            var requiredPlaylist = playlists.Data.First(x => x.Id == id);

            var url = GetUrlWithCreds(DeleteUrl);
            var requestModel = PlaylistManagementRequestModel.GetDeletionInstance(int.Parse(id),
                requiredPlaylist.DetailVer, requiredPlaylist.MetaVer, Creds.Wmid);

            var request = RestSharpRequest.RequestPrepare(url, Method.Post)
                .WithJsonBody(requestModel);

            await RestSharpRequest.ApiActionRaw(request);
        }

        /// <summary>
        /// Only the title is sent. The created playlist's details come back in the returned
        /// response model, which the caller must await.
        /// </summary>
        public Task<CreatedPlaylistResponseModel> CreatePlaylist(string title)
        {
            var url = GetUrlWithCreds(CreateUrl);
            var requestModel = PlaylistManagementRequestModel.GetCreationInstance(title);
            var request = RestSharpRequest
                .RequestPrepare(url, Method.Post)
                .WithJsonBody(requestModel)
                .AddAuthCookie(Creds);

            return RestSharpRequest.ApiActionAsync<CreatedPlaylistResponseModel>(request);
        }
    }
}
