using RestSharp;

namespace IxmeRen.Lib.LetrasMusBr.Endpoints;

/// <summary>
/// Endpoint implementation
/// </summary>
public class BaseEndpoint
{
    /// <summary>
    /// A RestClient that sends requests to the service
    /// </summary>
    protected readonly RestClient RestClient;

    /// <inheritdoc cref="BaseEndpoint"/>
    public BaseEndpoint(Models.User.User user, RestClient restClient)
    {
        // The user comes from sign-in; the playlist calls read the account id from it.
        User = user;
        // This is the client that already carries the bearer header, so requests made through it
        // are authorized.
        RestClient = restClient;
    }
    /// <summary>
    /// The user who is trying to get playlists or add tracks to the library
    /// </summary>
    protected readonly Models.User.User User;
}
