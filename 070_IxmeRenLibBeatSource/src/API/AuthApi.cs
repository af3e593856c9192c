using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.BeatSource.ApiModel.Request;
using IxmeRen.Lib.BeatSource.ApiModel.Response;
using IxmeRen.Lib.BeatSource.ClientBase;
using IxmeRen.Lib.BeatSource.Constants;
using RestSharp;
using System;
using System.Threading.Tasks;

namespace IxmeRen.Lib.BeatSource.API;

/// <summary>
/// Signs in to the API with the user name and password; the token it gives (RequestBase.AuthData) goes with every
/// later request of the API classes.
/// </summary>
public class AuthApi
{
    public async Task LoginAsync(string userName, string password)
    {
        var body = new LoginRequest
        {
            UserName = userName,
            Password = password
        };

        // The request helper answers a failed call with no response, so a missing token is the refusal.
        var response = await Request.ApiAction<LoginResponse>(new Uri($"{ApiEndpoints.ApiUrl}/{ApiEndpoints.LoginApiPath}/"),
            Method.Post, body);
        if (string.IsNullOrEmpty(response?.AccessToken))
        {
            throw new AuthorizationException("BeatSource did not accept the user name and password.");
        }

        response.TokenType ??= "Bearer";
        RequestBase.AuthData = response;
    }
}
