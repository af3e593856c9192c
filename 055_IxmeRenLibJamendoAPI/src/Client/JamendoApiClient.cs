using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.ExternalApiClient;
using IxmeRen.Lib.ExternalApiClient.Constants;
using IxmeRen.Lib.ExternalApiClient.Exceptions;
using IxmeRen.Lib.ExternalApiClient.Models;
using IxmeRen.Lib.ExternalApiClient.Models.Responses;
using IxmeRen.Lib.JamendoAPI.Constants;
using IxmeRen.Lib.JamendoAPI.Exceptions;
using IxmeRen.Lib.JamendoAPI.Models.Responses;
using IxmeRen.Shared.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.JamendoAPI.Client
{
    /// <summary>
    /// Client provider for Jamendo.
    /// </summary>
    /// <seealso cref="ApiClient" />
    public class JamendoApiClient : ApiClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JamendoApiClient"/> class.
        /// </summary>
        /// <param name="clientId">The client ID.</param>
        /// <param name="clientSecret">The client secret.</param>
        /// <param name="refreshTokenUrl">The refresh token URL.</param>
        /// <param name="onTokenRefreshed">Function called when token is refreshed.</param>
        public JamendoApiClient(string clientId, string clientSecret, string refreshTokenUrl, EventHandler<TokenRefreshEventArgs> onTokenRefreshed)
            : base(clientId, clientSecret, refreshTokenUrl, onTokenRefreshed)
        {
        }

        /// <summary>
        /// Method wrapper for making jamendo API client calls.
        /// </summary>
        /// <typeparam name="T">Type of object expected as a result.</typeparam>
        /// <param name="request">Request object.</param>
        /// <returns>
        /// Method result.
        /// </returns>
        public override Task<T> ApiActionAsync<T>(RestRequest request)
        {
            // Every call through this client asks for all results in one response and identifies
            // the app by client_id.
            Dictionary<string, string> defaultQueryParams = new()
            {
                { "limit", "all" },
                { "client_id", ClientId },
            };

            request = request.WithQueryParameters(defaultQueryParams);

            return base.ApiActionAsync<T>(request);
        }

        /// <summary>
        /// Processes the refresh token error.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <exception cref="RefreshTokenException">
        /// </exception>
        protected override void ProcessRefreshTokenError(string error)
        {
            AuthorizationException exception;

            // Only this exact message becomes a RefreshTokenException carrying the rejected
            // refresh token; any other text is an AuthorizationException.
            if (error == "Invalid refresh token")
            {
                exception = new RefreshTokenException(Messages.RefreshTokenError, this.User.Token.RefreshToken);
            }
            else
            {
                exception = new AuthorizationException(error);
            }

            throw exception;
        }

        protected override void ProcessResponseError(string responseString)
        {
            var jsonErrorResponse = JsonSerializer.Deserialize<ApiResponse>(responseString);
            // Assumes the body has a headers object; without one this line throws
            // NullReferenceException.
            var errorObj = jsonErrorResponse.Headers.ErrorMessage;

            // Only an empty string means no error; a null message is not equal to string.Empty and
            // reaches the default case.
            if (errorObj != string.Empty)
            {
                switch (errorObj)
                {
                    // Matching is on the exact message text, so any change in the service's
                    // wording falls through to ApiErrorException.
                    case "Jamendo Api Access Token Error: The access token provided has expired":
                        throw new ApiTokenExpiredException();
                    case "Jamendo Api Access Token Error: The access token provided is invalid":
                        throw new AuthorizationException(errorObj);
                    default:
                        throw new ApiErrorException(errorObj);
                }
            }
        }
    }
}
