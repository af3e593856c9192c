/*
 * Runs a loopback EmbedIO server for one OAuth state value and raises AuthReceived when the
 * controller delivers the redirect result. Start adds the instance to the static Instances map
 * under its state, which is how the controller finds it. Stop schedules cancellation and removes
 * the entry, and it does nothing if Start was never called.
 */
using System.Threading;
using IxmeRen.OAuth2.LocalServer.Controllers;
using IxmeRen.OAuth2.LocalServer.Models;
using Unosquare.Labs.EmbedIO;
using Unosquare.Labs.EmbedIO.Modules;

namespace IxmeRen.OAuth2.LocalServer;

public class LocalOAuthServer {
    /// <summary>
    /// Shared by every instance and keyed by state; Add throws if the same state is started twice.
    /// </summary>
    internal static Dictionary<string, LocalOAuthServer> Instances = new();
    public delegate Task OnAuthReceived(object sender, AuthCode payload);

    public event OnAuthReceived AuthReceived;

    private readonly string _state;
    private readonly string _serverUri;

    private WebServer _server;
    private CancellationTokenSource _serverSource;

    public LocalOAuthServer(string state, int port) {
        _state = state;
        _serverUri = $"http://127.0.0.1:{port}/";
    }

    public void Start() {
        // Registered before the server runs, so a redirect that arrives at once can still find
        // this instance.
        Instances.Add(_state, this);
        _serverSource = new CancellationTokenSource();
        try {
            _server = WebServer.Create(_serverUri);
            _server.RegisterModule(new WebApiModule());
        } catch (Exception) {
            // ignored
        }

        _server.Module<WebApiModule>().RegisterController<AuthorizationCodeController>();
        // Not awaited; the server runs until the token is cancelled.
        _ = _server.RunAsync(_serverSource.Token);
    }

    public void Stop(int delay = 2000) {
        if (_serverSource == null) return;
        // The server keeps running for delay milliseconds (2000 by default) before the token
        // cancels it.
        _serverSource.CancelAfter(delay);
        Instances.Remove(_state);
    }

    internal async Task OnAuthCodeReceived(AuthCode code) {
        // With no subscribers, the received code is dropped.
        if (AuthReceived != null)
            await AuthReceived(this, code);
    }

    internal static LocalOAuthServer GetByState(string state) {
        if (!Instances.TryGetValue(state, out var auth))
            return null;
        return auth;
    }
}
