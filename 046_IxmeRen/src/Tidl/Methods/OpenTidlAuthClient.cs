/*
 * Runs an OAuth2 device-authorization login. OpenBrowserAsync posts the client id and scope,
 * stores the returned device data, and opens the verification page in a browser. Start must come
 * after it, because it reads the stored device code. Start then launches a loop that posts to the
 * token endpoint every two seconds until credentials arrive, the grant lifetime runs out, or
 * cancellation is requested. On success the AuthReceived subscribers receive the stored auth data
 * and the credentials. Every exit from the loop clears the auth data and calls Stop, which cancels
 * and disposes the token source once and drops all subscribers.
 */
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Tidl.Models.Oauth2;
using IxmeRen.Shared.Sentry;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;


namespace Tidl.Methods;

public class OpenTidlAuthClient
{
    public delegate Task OnAuthReceivedDelegate(AuthData authData, Credentials creds);
    private const string LoginUrl = "https://auth.tidal.com/v1/oauth2/device_authorization";
    private const string TokenUrl = "https://auth.tidal.com/v1/oauth2/token";
    private readonly CancellationTokenSource _tokenSource = new();
    private AuthData _authData;
    private CancellationToken _token;
    private bool _isStopped;

    public event OnAuthReceivedDelegate AuthReceived;

    public async Task OpenBrowserAsync()
    {
        var parameters = new Dictionary<string, string>
        {
            {"client_id", "YOUR_CLIENT_ID"},
            {"scope", "r_usr w_usr w_sub"}
        };
        using var downloader = new Downloader();
        using var request = Downloader.BuildRequestMessage(HttpMethod.Post, LoginUrl).WithContent(new FormUrlEncodedContent(parameters));
        // The response supplies the device code that Start posts and the ExpiresIn lifetime that
        // the loop counts down.
        _authData = await downloader.DownloadAsync<AuthData>(request);
        _token = _tokenSource.Token;
        ("https://" + _authData.VerificationUriComplete).OpenUrl();
    }

    /// <summary>
    /// Reads _authData.DeviceCode, so OpenBrowserAsync must have completed first. Returns without
    /// waiting for polling to finish.
    /// </summary>
    public void Start()
    {
        var parameters = new Dictionary<string, string>
        {
            {"client_id", "YOUR_CLIENT_ID"},
            {"client_secret", "YOUR_CLIENT_SECRET"},
            {"device_code", _authData.DeviceCode},
            {"grant_type", "urn:ietf:params:oauth:grant-type:device_code"},
            {"scope", "r_usr w_usr w_sub"}
        };
        StartAsync(parameters);
    }

    private async Task StartAsync(Dictionary<string, string> @params)
    {
        // ExpiresIn is counted down in seconds by the retry branches. For example, 300 allows 150
        // failed polls.
        while (_authData.ExpiresIn > 0 && !_token.IsCancellationRequested)
        {
            // Cancellation is checked only in the loop condition, so a Stop during a request or
            // delay takes effect on the next pass.
            try
            {
                using var downloader = new Downloader();
                using var request = Downloader.BuildRequestMessage(HttpMethod.Post, TokenUrl).WithContent(new FormUrlEncodedContent(@params));
                var creds = await downloader.DownloadAsync<Credentials>(request);
                // An exception thrown by a handler lands in the general catch below, and polling
                // continues.
                await OnAuthReceived(creds);
                break;
            }
            catch (HttpRequestException)
            {
                await Task.Delay(2000);
                _authData.ExpiresIn -= 2;
            }
            catch (Exception e)
            {
                IxmeRenLogger.Logger.LogException(e, "");
                await Task.Delay(2000);
                _authData.ExpiresIn -= 2;
            }
        }

        // The auth data is cleared on every exit from the loop: success, expiry or cancellation.
        _authData = null;
        Stop();
    }

    public void Stop()
    {
        // Guards against a second Cancel on the already disposed token source, which would throw
        // ObjectDisposedException.
        if (_isStopped)
        {
            return;
        }

        _isStopped = true;
        _tokenSource.Cancel();
        _tokenSource.Dispose();
        AuthReceived = null;
    }

    private Task OnAuthReceived(Credentials creds)
    {
        // With no subscribers this returns a completed task; with several subscribers, only the
        // last handler's Task is returned.
        return AuthReceived?.Invoke(_authData, creds) ?? Task.CompletedTask;
    }
}
