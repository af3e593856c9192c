using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.ExternalApiClient;
using IxmeRen.Lib.ExternalApiClient.Models;
using IxmeRen.Lib.ExternalApiClient.Models.Responses;
using IxmeRen.Lib.JamendoAPI.ApiEndpoints;
using IxmeRen.Lib.JamendoAPI.Client;
using IxmeRen.Lib.JamendoAPI.Constants;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.JamendoAPI
{
    /// <summary>
    /// Provides the jamendo client.
    /// </summary>
    /// <seealso cref="IxmeRen.Lib.JamendoAPI.ClientBase" />
    public class JamendoClient : ClientBase
    {
        /// <summary>
        /// The user
        /// </summary>
        private User _user;

        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        /// <value>
        /// The client.
        /// </value>
        private JamendoApiClient _client { get; set; }

        /// <summary>
        /// Gets or sets the playlist.
        /// </summary>
        /// <value>
        /// The playlist.
        /// </value>
        public PlaylistEndpoint Playlist { get; set; }

        /// <summary>
        /// Gets or sets the track.
        /// </summary>
        /// <value>
        /// The track.
        /// </value>
        public TrackEndpoint Track { get; set; }

        /// <summary>
        /// Gets or sets the artist.
        /// </summary>
        /// <value>
        /// The artist.
        /// </value>
        public ArtistEndpoint Artist { get; set; }

        /// <summary>
        /// Gets or sets the album.
        /// </summary>
        /// <value>
        /// The album.
        /// </value>
        public AlbumEndpoint Album { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="JamendoClient"/> class.
        /// </summary>
        /// <param name="onTokenRefreshed">Function called when token is refreshed.</param>
        public JamendoClient(EventHandler<TokenRefreshEventArgs> onTokenRefreshed)
        {
            // Only the API client is created here; Playlist, Track, Artist and Album stay null
            // until AuthorizationAsync succeeds or SetUserCreds is called.
            _client = new JamendoApiClient(ClientId, ClientSecret, Endpoints.AuthToken, onTokenRefreshed);
        }

        /// <summary>
        /// Initializes the endpoints.
        /// </summary>
        private void InitializeEndpoints()
        {
            // Each call replaces all four endpoints with new instances that share the same API
            // client.
            Playlist = new PlaylistEndpoint(_client);

            Track = new TrackEndpoint(_client);

            Artist = new ArtistEndpoint(_client);

            Album = new AlbumEndpoint(_client);
        }

        /// <summary>
        /// Authorizations the asynchronous.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>
        /// Method result.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public async Task<bool> AuthorizationAsync(string code)
        {
            // An empty code is rejected the same way as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException();
            }

            Dictionary<string, string> formParams = new()
            {
                { "client_id", ClientId },
                { "client_secret", ClientSecret },
                { "code", code },
                { "grant_type", "authorization_code" },
                { "redirect_uri", RedirectUrl },
            };

            // The token exchange goes through the static RestSharpRequest helper rather than
            // _client, so the limit and client_id query parameters added by JamendoApiClient are
            // not sent with it.
            var tokenRequest = RestSharpRequest.RequestPrepare(Endpoints.AuthToken, RestSharp.Method.Post).WithUrlencodedBody(formParams);
            var token = await RestSharpRequest.ApiActionAsync<AuthTokenResponse>(tokenRequest);

            // A null token leaves the user and endpoints as they were, so a previous session stays
            // active.
            if (token is null)
            {
                return false;
            }

            _user = new User
            {
                Token = token,
            };
            // The user is set on the shared client before the endpoints are rebuilt on it.
            this._client.SetUser(_user);
            this.InitializeEndpoints();

            return true;
        }

        /// <summary>
        /// Gets the authentication code URL.
        /// </summary>
        /// <returns>
        /// Method result.
        /// </returns>
        public static string GetAuthCodeUrl()
        {
            return $"{Endpoints.APIV3}/oauth/authorize?client_id={ClientId}&response_type=code&redirect_uri={RedirectUrl}";
        }

        /// <summary>
        /// Determines whether this instance is authenticated.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is authenticated; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAuthenticated()
        {
            // Only checks that a user object exists; an expired or revoked token still counts as
            // authenticated.
            return _user != null;
        }

        /// <summary>
        /// Gets the tokens.
        /// </summary>
        /// <returns>
        /// Method result.
        /// </returns>
        public AuthTokenResponse GetTokens()
        {
            return _user?.Token;
        }

        /// <summary>
        /// Sets the user creds.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="refreshToken">The refresh token.</param>
        public void SetUserCreds(string token, string refreshToken)
        {
            // Restores a session from stored tokens without any network call; the values are not
            // checked, so null or empty tokens are accepted.
            _user = new User
            {
                Token = new AuthTokenResponse
                {
                    AccessToken = token,
                    RefreshToken = refreshToken,
                },
            };

            this._client.SetUser(_user);
            this.InitializeEndpoints();
        }
    }
}
