using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.BeatSource.ApiModel.Request;
using IxmeRen.Lib.BeatSource.ApiModel.Response;
using IxmeRen.Lib.BeatSource.ClientBase;
using IxmeRen.Lib.BeatSource.Constants;
using Newtonsoft.Json;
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

        // An answer without a token is the refusal; a call that got no answer (no network) throws its error.
        var answer = await Request.ResponseApiAction(new Uri($"{ApiEndpoints.ApiUrl}/{ApiEndpoints.LoginApiPath}/"),
            Method.Post, body);
        var response = answer.IsSuccessful ? JsonConvert.DeserializeObject<LoginResponse>(answer.Content ?? string.Empty) : null;
        if (string.IsNullOrEmpty(response?.AccessToken))
        {
            throw new AuthorizationException(answer.ResponseStatus == ResponseStatus.Completed
                ? "BeatSource did not accept the user name and password."
                : answer.ErrorMessage);
        }

        response.TokenType ??= "Bearer";
        RequestBase.AuthData = response;
    }
}
