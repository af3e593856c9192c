using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Threading;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Network.Services;
using IxmeRen.OAuth2.LocalServer;
using IxmeRen.OAuth2.LocalServer.Models;
using IxmeRen.OAuth2.Utils;
using IxmeRen.Shared.Sentry;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

/// <summary>
/// A sign-in on the service's OAuth page in the system's browser: 026's local server listens on this machine for the
/// code that the service's redirect brings back with the request's state, and the sign-in goes on with that code
/// (the credential AuthKeys.Code), which the service's client exchanges for its tokens.
/// </summary>
public class OAuthBrowserLoginViewModel : ExternalWebPageLoginViewModel
{
    /// <summary>
    /// The ports the local server may take, the first free one.
    /// </summary>
    private static readonly int[] Ports = Enumerable.Range(49300, 100).ToArray();

    private readonly LocalOAuthServer _server;
    private bool _isStarted;

    public OAuthBrowserLoginViewModel(string serviceName, string authorizationUrl, Func<AccountInfo, Task> authorize)
        : this(serviceName, authorizationUrl, authorize, Pkce.GetPkceConfig().State, PortsService.GetAvailablePort(Ports))
    {
    }

    private OAuthBrowserLoginViewModel(string serviceName, string authorizationUrl, Func<AccountInfo, Task> authorize,
        string state, int port) : base(serviceName, AddState(authorizationUrl, state), authorize)
    {
        State = state;
        ServerUrl = $"http://127.0.0.1:{port}/";
        _server = new LocalOAuthServer(state, port);
        _server.AuthReceived += OnCodeReceivedAsync;
    }

    /// <summary>
    /// The credential that holds the service's refusal (the redirect's error) instead of a code.
    /// </summary>
    public const string ErrorKey = "Error";

    /// <summary>
    /// The state of the request, which the redirect to the local server carries back.
    /// </summary>
    public string State { get; }

    /// <summary>
    /// The local server's address, where the code comes back.
    /// </summary>
    public string ServerUrl { get; }

    /// <summary>
    /// Starts the local server and hands the browser the service's sign-in page; the addresses are logged (where no
    /// browser opens, they are the way to go on).
    /// </summary>
    public void Start()
    {
        if (_isStarted)
        {
            return;
        }

        _isStarted = true;
        _server.Start();
        IxmeRenLogger.Logger.LogInfo($"{ServiceName} sign-in: {LoginUrl} (the code comes back to {ServerUrl}?state={State})");
        try
        {
            LoginUrl.OpenUrl();
        }
        catch (Exception exception)
        {
            IxmeRenLogger.Logger.LogException(exception, "No browser opened the sign-in page");
        }
    }

    public override Task OnClosePageAsync()
    {
        _server.Stop();
        return base.OnClosePageAsync();
    }

    private Task OnCodeReceivedAsync(object sender, AuthCode payload)
    {
        _server.Stop();
        var accountInfo = new AccountInfo();
        if (payload.Error == null)
        {
            accountInfo.SaveCred(AuthKeys.Code, payload.Code);
        }
        else
        {
            accountInfo.SaveCred(ErrorKey, payload.Error);
        }

        return OnUiThreadAsync(async () =>
        {
            GlobalContainer.NavigationContainer?.MainPage?.NavigateBack();
            await AuthorizeAsync(accountInfo);
        });
    }

    private static string AddState(string url, string state) =>
        url + (url.Contains('?') ? "&" : "?") + "state=" + Uri.EscapeDataString(state);

    private static Task OnUiThreadAsync(Func<Task> action) =>
        Application.Current == null || Dispatcher.UIThread.CheckAccess() ? action() : Dispatcher.UIThread.InvokeAsync(action);
}
