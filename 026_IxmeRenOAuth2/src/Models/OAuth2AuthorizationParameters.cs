namespace IxmeRen.OAuth2.Models;

/// <summary>
/// What an authorization request sends to a service's authorization endpoint. State ties the
/// sign-in URL to the connection that waits for its code.
/// </summary>
public class OAuth2AuthorizationParameters
{
    public string AuthorizationEndpoint { get; set; }

    public string ClientId { get; set; }

    public string ClientSecret { get; set; }

    public string ResponseType { get; set; }

    public string Scope { get; set; }

    public string State { get; set; }
}
