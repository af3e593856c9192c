/*
 * Entry point for the Dailymotion library, built around one DailymotionApiClient that carries the
 * app credentials and the token URL. A user is established either by exchanging an authorization
 * code in AuthorizationAsync or by passing saved tokens to SetUserCreds. Both paths set the user
 * on the shared client and create the Playlist endpoint, so Playlist stays null until one of them
 * has run. Search and add-to-playlist send their requests straight through the shared client.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Dailymotion.ApiEndpoints;
using IxmeRen.Lib.Dailymotion.Constants;
using IxmeRen.Lib.Dailymotion.Models;
using IxmeRen.Lib.Dailymotion.Models.Responses;
using IxmeRen.Lib.ExternalApiClient.Models;
using IxmeRen.Lib.ExternalApiClient.Models.Responses;
using RestSharp;
using AuthorizationException = IxmeRen.Abstractions.Exceptions.AuthorizationException;
using RestSharpRequest = IxmeRen.Abstractions.RestSharp.RestSharpRequest;

namespace IxmeRen.Lib.Dailymotion
{
    public class DailymotionClient : ClientBase
    {
        /// <summary>
        /// The same instance is handed to PlaylistEndpoint, so both see the user set here.
        /// </summary>
        private DailymotionApiClient _client { get; set; }

        private User _user;

        public PlaylistEndpoint Playlist { get; set; }

        public DailymotionClient(EventHandler<TokenRefreshEventArgs> onTokenRefreshed)
        {
            _client = new DailymotionApiClient(clientId, clientSecret, Endpoints.AuthToken, onTokenRefreshed);
        }

        /// <summary>
        /// Runs on every authorization or credential change and replaces any earlier endpoint.
        /// </summary>
        private void InitializeEndpoints()
        {
            Playlist = new PlaylistEndpoint(_client);
        }

        /// <summary>
        /// Returns only the first page of results, since no paging is done here.
        /// </summary>
        public async Task<IEnumerable<Track>> SearchVideoAsync(string name)
        {
            var query = new Dictionary<string, string>
            {
                { "search", name }
            };

            RestRequest request = RestSharpRequest.RequestPrepare(Endpoints.SearchVideos())
              .WithQueryParameters(query);

            var data = await _client.ApiActionAsync<DataResponse<Track>>(request);
            return data.Data;
        }

        /// <summary>
        /// The POST has no body, and the deserialized response is not returned to the caller.
        /// </summary>
        public Task AddVideoToPlaylist(string playlistId, string videoId)
        {
            RestRequest request = RestSharpRequest.RequestPrepare(Endpoints.AddVideoToPlaylist(playlistId, videoId), Method.Post);

            return _client.ApiActionAsync<DataResponse<Track>>(request);
        }

        /// <summary>
        /// Authorizes the user with the provided code and secret. And then the token created will be set to
        /// the dailymotion client.
        /// </summary>
        /// <param name="code">
        /// The code to authorize.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when the code is null.
        /// </exception>
        /// <returns>
        /// True if the authorization is successful, otherwise false.
        /// </returns>
        public async Task<bool> AuthorizationAsync(string code)
        {
            // Both null and empty codes throw, and no parameter name is given.
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException();
            }

            // The token request goes through the static helper rather than _client, since no user
            // exists yet.
            RestRequest request = RestSharpRequest.RequestPrepare(Constants.Endpoints.AuthToken, Method.Post);

            // redirect_uri must be the same value used in GetAuthCodeUrl for the code exchange to
            // match.
            var body = new Dictionary<string, string>
            {
                {"client_id", clientId},
                {"client_secret", clientSecret},
                {"code", code},
                {"grant_type", "authorization_code"},
                {"redirect_uri", redirectUrl},
            };

            request.WithUrlencodedBody(body);
            var tokenResponse = await RestSharpRequest.ApiActionAsync<AuthTokenResponse>(request);

            if (tokenResponse is null)
            {
                // Returns without touching any user or endpoint set earlier.
                return false;
            }

            _user = new User
            {
                Token = tokenResponse
            };

            _client.SetUser(_user);
            InitializeEndpoints();

            // The user and endpoints are already replaced even when this returns false because
            // AccessToken is null.
            return tokenResponse.AccessToken is not null;
        }

        public AuthTokenResponse GetTokens()
        {
            // _user is null until AuthorizationAsync or SetUserCreds has run.
            return _user.Token;
        }

        /// <summary>
        /// Neither token is checked, and null values are stored as given.
        /// </summary>
        public void SetUserCreds(string token, string refreshToken)
        {
            _user = new User
            {
                Token = new AuthTokenResponse
                {
                    AccessToken = token,
                    RefreshToken = refreshToken
                },
            };

            _client.SetUser(_user);
            InitializeEndpoints();
        }
    }
}
