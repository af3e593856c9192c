/*
 * Turns Dailymotion error text into exceptions by overriding two error hooks of the base
 * ApiClient.
 */
using System;
using IxmeRen.Lib.Dailymotion.Constants;
using IxmeRen.Lib.Dailymotion.Exceptions;
using IxmeRen.Lib.Dailymotion.Models.Responses;
using IxmeRen.Lib.ExternalApiClient;
using IxmeRen.Lib.ExternalApiClient.Constants;
using IxmeRen.Lib.ExternalApiClient.Exceptions;
using IxmeRen.Lib.ExternalApiClient.Models;
using IxmeRen.Lib.ExternalApiClient.Models.Responses;
using IxmeRen.Shared.Json;
using AuthorizationException = IxmeRen.Abstractions.Exceptions.AuthorizationException;

namespace IxmeRen.Lib.Dailymotion;

public class DailymotionApiClient : ApiClient
{
    public DailymotionApiClient(string clientId, string clientSecret, string RefreshTokenUrl, EventHandler<TokenRefreshEventArgs> onTokenRefreshed)
        : base(clientId, clientSecret, RefreshTokenUrl, onTokenRefreshed)
    { }

    /// <summary>
    /// Always throws. The invalid-refresh-token text gives a RefreshTokenException carrying the
    /// current user's refresh token, and any other text gives an AuthorizationException.
    /// </summary>
    protected override void ProcessRefreshTokenError(string error)
    {
        Exception exception = error switch
        {
            DailymotionApiErrorMessages.RefreshTokenIsInvalid => new RefreshTokenException(Messages.RefreshTokenError, User.Token.RefreshToken),
            _ => new AuthorizationException(error),
        };

        throw exception;
    }

    /// <summary>
    /// Reads error.message from the JSON body. If it is absent, nothing is thrown and the method
    /// simply returns.
    /// </summary>
    protected override void ProcessResponseError(string responseString)
    {
        string message = JsonSerializer.Deserialize<DailymotionApiErrorResponse>(responseString).Error?.Message;

        if (message is not null)
        {
            // An expired token maps to ApiTokenExpiredException, a malformed token to
            // AuthorizationException, and any other message to ApiErrorException carrying the
            // text.
            Exception exception = message switch
            {
                DailymotionApiErrorMessages.TokenExpiredError => new ApiTokenExpiredException(),
                DailymotionApiErrorMessages.MalformedAccessToken => new AuthorizationException(message),
                _ => new ApiErrorException(message),
            };

            throw exception;
        }
    }
}
