/*
 * Tests the loopback OAuth server and the PKCE helper. The server test starts a LocalOAuthServer
 * on a free port with a state from Pkce, sends it one successful callback and one error callback
 * over HTTP, and waits on the AuthReceived event until both have arrived. The PKCE test recomputes
 * the challenge from the verifier, checks the verifier's length, and checks that two calls give
 * different states.
 */
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using IxmeRen.OAuth2.LocalServer;
using IxmeRen.OAuth2.LocalServer.Models;
using IxmeRen.OAuth2.Utils;
using Xunit;

namespace IxmeRen.Tests.Shared;

public class OAuth2Tests
{
    private static int FreePort()
    {
        // Port 0 lets the OS choose a free port; the listener is stopped at once so the server can
        // bind that port afterwards.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    [Fact]
    public async Task LocalServerHandsOnTheCodeSentToIt()
    {
        var port = FreePort();
        var state = Pkce.GetPkceConfig().State;
        var server = new LocalOAuthServer(state, port);
        var received = new List<AuthCode>();
        var twoReceived = new TaskCompletionSource();
        // The lock shows the handler may run off the test's thread; the completion source is set
        // on the second arrival, and TrySetResult keeps any further event from throwing.
        server.AuthReceived += (_, code) =>
        {
            lock (received)
            {
                received.Add(code);
                if (received.Count == 2) twoReceived.TrySetResult();
            }
            return Task.CompletedTask;
        };

        server.Start();
        try
        {
            using var client = new HttpClient();
            var page = await client.GetAsync($"http://127.0.0.1:{port}/?state={state}&code=abc");
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("Received verification code", await page.Content.ReadAsStringAsync());

            // An error answer carries no code, even when one is sent with it.
            await client.GetAsync($"http://127.0.0.1:{port}/?state={state}&error=access_denied&code=xyz");

            // Waits at most 10 seconds, so a missing event fails with a timeout instead of hanging
            // the run.
            await twoReceived.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Contains(received, c => c.Code == "abc" && c.Error == null);
            Assert.Contains(received, c => c.Code == null && c.Error == "access_denied");
        }
        finally
        {
            // Stopped in finally so the port is released even when an assertion fails.
            server.Stop(0);
        }
    }

    [Fact]
    public void PkceChallengeIsTheUnpaddedBase64UrlSha256OfTheVerifier()
    {
        var config = Pkce.GetPkceConfig();

        // Expected value: SHA-256 of the verifier's ASCII bytes, Base64-encoded, then with
        // trailing '=' removed and '+' and '/' replaced by '-' and '_'.
        var expected = Convert.ToBase64String(SHA256.HashData(Encoding.ASCII.GetBytes(config.Verifier)))
            .TrimEnd('=').Replace('+', '-').Replace('/', '_');

        Assert.Equal(expected, config.Challenge);
        Assert.Equal(86, config.Verifier.Length);
        // A second call gives a different state, so states aren't repeated between sign-ins.
        Assert.NotEqual(config.State, Pkce.GetPkceConfig().State);
    }
}
