/*
 * Looks up the account's email address by requesting the account page for the stored user id with
 * cookie and CSRF token, then decoding the raw UTF-8 body.
 */
using System.Text;
using IxmeRen.Lib.Jango.Endpoints.Base;
using IxmeRen.Lib.Jango.Models;
using IxmeRen.Lib.Jango.Models.ResponseModels;
using IxmeRen.Shared.Json;
using RestSharp;

namespace IxmeRen.Lib.Jango.Endpoints;

public class UserEndpoint : BaseEndpoint
{
    public UserEndpoint(JangoCreds creds)
        : base(creds)
    {
    }

    public async Task<string> GetUser()
    {
        // The user id is concatenated into the path without escaping.
        var request = new RestRequest("https://www.jango.com/users/" + Creds.UserId + "/account")
            .AddHeader("Cookie", Creds.CookieString)
            .AddHeader("X-CSRF-Token", Creds.CsrfToken);

        var response = (await Client.ExecuteAsync(request)).RawBytes;

        var data = JsonSerializer.Deserialize<UserResponseModel>(Encoding.UTF8.GetString(response, 0, response.Length));

        return data.Data.Email;
    }
}
