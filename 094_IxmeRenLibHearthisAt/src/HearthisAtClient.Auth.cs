/*
 * Signs in by posting email and password. It collects the response cookies into one header string
 * and deserializes the response body as the user. The endpoint objects are created only when that
 * user has an id, so Playlist and Tracks stay null until a sign-in succeeds.
 */
using System.Text;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.HearthisAt.Constants;
using IxmeRen.Lib.HearthisAt.Models;
using IxmeRen.Shared.Json;
using Method = RestSharp.Method;
using Cookie = System.Net.Cookie;

namespace IxmeRen.Lib.HearthisAt;

public partial class HearthisAtClient
{
    public async Task<bool> AuthorizationAsync(string email, string password)
    {
        var parameters = new Dictionary<string, string>
        {
            { "email", email },
            { "password", password }
        };

        var authRequest = RestSharpRequest.RequestPrepare(Endpoints.Login, Method.Post)
            .WithUrlencodedBody(parameters);

        var result = await RestSharpRequest.ApiActionRaw(authRequest);

        foreach (Cookie cookie in result.Cookies)
        {
            // Each cookie is appended as name=value; onto the existing string. The string is never
            // cleared here, so repeated sign-ins accumulate cookies.
            _cookies += $"{cookie.Name}={cookie.Value};";
        }

        string json = Encoding.UTF8.GetString(result.RawBytes, 0, result.RawBytes.Length);
        _user = JsonSerializer.Deserialize<User>(json);

        if (_user?.Id != null)
        {
            InitializeEndpoints();
        }

        return _user?.Id != null;
    }

    /// <summary>
    /// True only for a deserialized user with an id, matching a successful sign-in.
    /// </summary>
    public bool IsAuthenticated()
    {
        return _user?.Id != null;
    }

}
