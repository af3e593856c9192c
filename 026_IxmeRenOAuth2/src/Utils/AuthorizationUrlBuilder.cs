using System;
using IxmeRen.OAuth2.Models;
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.OAuth2.Utils;

/// <summary>
/// Facilitates building an authorization URL for an authorization request.
/// </summary>
public static class AuthorizationUrlBuilder
{
    /// <summary>
    /// Builds an authorization URL with all required parameters by an authorization endpoint.
    /// </summary>
    public static string Build(OAuth2AuthorizationParameters parameters)
    {
        // AuthorizationEndpoint must be an absolute URI, or this constructor throws
        // UriFormatException.
        var uriWithParameters = new Uri(parameters.AuthorizationEndpoint);

        uriWithParameters.SetParameter("client_id", parameters.ClientId);
        
        // The authorization server redirects the user back to our application with either an authorization code or an error response.
        uriWithParameters.SetParameter("response_type", parameters.ResponseType);
        
        // This state comes from the same parameters passed to HandleCode, so the sign-in URL and
        // the hub connection share one value.
        uriWithParameters.SetParameter("state", parameters.State);
        uriWithParameters.SetParameter("scope", parameters.Scope);
        
        // The URL to return to after the user completes the authorization flow.
        uriWithParameters.SetParameter("redirect_uri", Const.Endpoints.CodeCallback);
        
        return uriWithParameters.ToString();
    }
}
