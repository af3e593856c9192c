using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using IxmeRen.OAuth2.Const;
using IxmeRen.OAuth2.Models;

namespace IxmeRen.OAuth2.Utils;

/// <summary>
/// Facilitates handling code authorization with an SignalR.
/// </summary>
public sealed class AuthorizationHandler
{
    private const string CodeReceiveMethod = "CodeReceive";

    public AuthorizationHandler(Action<OAuth2AuthorizationCode> authorizationHandler)
    {
        AuthorizationCodeReceived += authorizationHandler;
    }

    public event Action<OAuth2AuthorizationCode> AuthorizationCodeReceived;
    
    /// <summary>
    /// Asynchronously starts handling and waits of an authorization code by a SignalR.
    /// </summary>
    public Task HandleCode(OAuth2AuthorizationParameters parameters)
    {
        // The hub address carries the same state value as the sign-in URL, which ties this
        // connection to that one authorization request.
        var connection = new HubConnectionBuilder()
            .WithUrl(Endpoints.GetCodeHubEndpoint(parameters.State))
            .Build();
        
        // The handler is registered before StartAsync, so a code pushed right after connecting is
        // not missed.
        connection.On<OAuth2AuthorizationCode>(
            CodeReceiveMethod,
            code =>
            {
                OnCodeReceived(connection, code);
            });
        
        // The returned task completes once the connection is up, not when the code arrives. The
        // code comes later through the event.
        return connection.StartAsync();
    }
    
    /// <summary>
    /// Disposes the SignalR connection and invokes the event.
    /// </summary>
    private void OnCodeReceived(IAsyncDisposable connection, OAuth2AuthorizationCode code)
    {
        // Subscribers run before the connection is disposed. Disposal is moved off the receive
        // callback rather than awaited inside it.
        AuthorizationCodeReceived.Invoke(code);
        
        // To disconnect a client
        Task.Run(connection.DisposeAsync);
    }
}
