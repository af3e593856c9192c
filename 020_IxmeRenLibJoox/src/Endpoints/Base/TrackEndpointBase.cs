/*
 * Adds playlist lookup and track adding on top of BaseEndpoint. GetPlaylistsData fetches the
 * user's playlists with their DetailVer and MetaVer values. AddTrackToPlaylist and the derived
 * endpoints send these values back with a change, so each such change is preceded by a fresh
 * listing request.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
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

namespace IxmeRen.Lib.Joox.Endpoints.Base
{
    public class TrackEndpointBase : BaseEndpoint
    {
        protected const string GetPlaylistsUrl = "https://api.joox.com/web-fcgi-bin/web_getfav";
        private const string AddTrackUrl = "https://api.joox.com/web-fcgi-bin/web_fav_add_song";
        protected const string PlaylistsType = "4";
        public TrackEndpointBase(JooxCreds creds) : base(creds)
        {
        }
        /// <summary>
        /// Shared by this class and its subclasses for version lookups. The URL carries wmid and
        /// session key, and the list type goes in reqtype.
        /// </summary>
        protected Task<LibraryPlaylistsResponseModel> GetPlaylistsData()
        {
            var request = RestSharpRequest.RequestPrepare(GetUrlWithCreds(GetPlaylistsUrl), Method.Get)
                .AddQueryParameter("reqtype", PlaylistsType)
                .AddAuthCookie(Creds);

            return RestSharpRequest.ApiActionAsync<LibraryPlaylistsResponseModel>(request);
        }

        /// <summary>
        /// The playlist must appear in the fetched list, or First throws InvalidOperationException,
        /// and playlistId must be numeric for int.Parse. The deserialized response is awaited but
        /// not returned.
        /// </summary>
        public async Task AddTrackToPlaylist(string playlistId, IEnumerable<string> trackIds)
        {
            var playlists = await GetPlaylistsData();
            var requiredPlaylist = playlists.Data.First(x => x.Id == playlistId);
            var url = GetUrlWithCreds(AddTrackUrl);

            var requestModel = PlaylistManagementRequestModel.GetTracksManagementInstance(int.Parse(playlistId),
                    trackIds, requiredPlaylist.DetailVer, requiredPlaylist.MetaVer, Creds.Wmid);

            var request = RestSharpRequest.RequestPrepare(url, Method.Post)
                .WithJsonBody(requestModel)
                .AddAuthCookie(Creds);

            await RestSharpRequest.ApiActionAsync<CreatedPlaylistResponseModel>(request);
        }
    }
}
