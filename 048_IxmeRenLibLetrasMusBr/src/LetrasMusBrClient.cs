using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.LetrasMusBr.Endpoints;
using IxmeRen.Lib.LetrasMusBr.Models.RequestModels;
using IxmeRen.Lib.LetrasMusBr.Models.User;
using IxmeRen.Shared.Sentry.Extensions;
using RestSharp;

namespace IxmeRen.Lib.LetrasMusBr;

/// <summary>
/// Client Letras.mus.br
/// </summary>
public class LetrasMusBrClient
{
    /// <summary>
    /// A RestClient that sends requests to the LetrasMusBr client
    /// </summary>
    private readonly RestClient _restClient;

    /// <summary>
    /// Endpoint for interacting with the LetrasMusBr client playlist
    /// </summary>
    public PlaylistEndpoint PlaylistEndpoint { get; set; }
    /// <summary>
    /// Endpoint for interacting with the LetrasMusBr client track
    /// </summary>
    public TrackEndpoint TrackEndpoint { get; set; }

    /// <inheritdoc cref="LetrasMusBrClient"/>
    public LetrasMusBrClient()
    {
        // The base URL only serves relative requests; every endpoint shown passes an absolute URL.
        _restClient = new RestClient(new RestClientOptions(Data.Endpoints.DefaultUrl));
    }
    
    /// <summary>
    /// Endpoints exist only after a successful sign-in, so they stay null until AuthorizationAsync
    /// has returned true.
    /// </summary>
    private void InitializeBranches(User user)
    {
        PlaylistEndpoint = new PlaylistEndpoint(user, _restClient);
        TrackEndpoint = new TrackEndpoint(user, _restClient);
    }

    /// <summary>
    /// Authorization in the LetrasMusBr client with <paramref name="email"/> and <paramref name="password"/>
    /// </summary>
    public async Task<bool> AuthorizationAsync(string email, string password)
    {
        var restRequest = new RestRequest(Data.Endpoints.AuthUrl, Method.Post).WithJsonBody(
            new AuthRequestBody(email, password));
        
        // Content may be null or not JSON; the validator below decides what gets deserialized.
        string content = (await RestSharpRequest.ApiActionRaw(restRequest, _restClient)).Content;

        string json = "";

        // On a failed check the event is only logged and json stays empty, so the null check on
        // the login below is what stops the sign-in.
        if (!Shared.Json.Validation.JsonValidator.TryValidateSingle(content, out json))
        {
            Shared.Sentry.IxmeRenLogger.Logger.LogEvent(
                Shared.Sentry.SentryEventBuilder.Build("Error receiving tracks from the service")
                    .WithAdditionalInfo("Response content", content)
            );
        }
        
        var login = Shared.Json.JsonSerializer.Deserialize<Login>(json);

        // Wrong credentials still return a response body, but without data.auth, so this is where
        // they are detected.
        if (login?.Data?.Auth is null)
        {
            throw new Exceptions.LetrasMusBrAuthorizationException(
                "Incorrect login data", content);
        }

        // The token is added as a default header, so every later request on this shared client,
        // including the user id query, carries it.
        _restClient.AddDefaultHeader("Authorization", "Bearer " + login.Data.Auth.Token);

        // The user id query goes to the same GraphQL URL as the login, only with a different query
        // body.
        var user = await RestSharpRequest.ApiActionAsync<User>(
            new RestRequest(Data.Endpoints.AuthUrl, Method.Post).WithJsonBody(
                new UserIdRequestBody()), _restClient);
        
        InitializeBranches(user);
        
        return true;
    }
}
