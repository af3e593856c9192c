/*
 * Sends every REST call of the library through one shared static RestClient. Each helper builds a
 * request with GetBasicRequest, adding query parameters, optional headers and a JSON or byte body,
 * then executes it with RestSharpRequest.ApiActionRaw. GET and POST return the response body, PUT
 * checks success and turns failures into exceptions, DELETE returns only the task, and OPTIONS
 * reports success as a boolean.
 */
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using RestSharp;
using Method = RestSharp.Method;

namespace IxmeRen.Lib.Plex.Request;

internal static class Request
{
    /// <summary>
    /// Shared by all calls for the life of the process; it is built without a base URL, so each
    /// endpoint must be a full address.
    /// </summary>
    private static readonly RestClient Client = new();

    internal static async Task<string> GetAsync(string endpoint, Dictionary<string, string> parameters,
        Dictionary<string, string>? headers = null)
    {
        // This method does not inspect the status code, so the body of a failed response is
        // returned as is.
        var response = await ExecuteRequestWithJsonBodyAsync(endpoint, Method.Get, parameters, headers);
        
        return response.Content!;
    }

    internal static async Task<string> PostAsync(string endpoint, Dictionary<string, string> parameters,
        object? body = null)
    {
        var response = await ExecuteRequestWithJsonBodyAsync(endpoint, Method.Post, parameters, body: body);
        
        return response.Content!;
    }

    internal static async Task<string> PostWithBytesBodyAsync(string endpoint,
        Dictionary<string, string> parameters, byte[] bytes)
    {
        // The byte array becomes the request body, and no headers are passed on this path.
        var response = await ExecuteRequestWithBytesBody(endpoint, Method.Post, bytes, parameters);

        return response.Content!;
    }

    internal static async Task<string> PutAsync(string endpoint, Dictionary<string, string> parameters,
        object? body = null, Dictionary<string, string>? headers = null)
    {
        var response = await ExecuteRequestWithJsonBodyAsync(endpoint, Method.Put, parameters, headers, body);
        if (response.IsSuccessful)
        {
            return response.Content!;
        }

        // Upper-casing both sides makes the match case-insensitive, so a 400 response whose body
        // contains Tidal: undefined in any casing leads to the InvalidOperationException below.
        if (response.StatusCode == System.Net.HttpStatusCode.BadRequest && response.Content!.ToUpper().Contains("Tidal: undefined".ToUpper()))
        {
            throw new InvalidOperationException("There was an error adding tracks, at the moment the Plex service cannot add a track. " + Environment.NewLine +
                                                " Try again in few minutes or try transferring to Tidal Service, then it will automatically appear on Plex.");
        }

        // Any other failure, including a 400 without that text, becomes a
        // FailedHttpRequestException that carries the response.
        throw new FailedHttpRequestException(response);
    }

    internal static Task DeleteAsync(string endpoint, Dictionary<string, string> parameters)
    {
        // The response is discarded, so callers learn only whether the task completes.
        return ExecuteRequestWithJsonBodyAsync(endpoint, Method.Delete, parameters);
    }

    internal static async Task<bool> OptionsAsync(string endpoint, Dictionary<string, string> parameters)
    {
        var response = await ExecuteRequestWithJsonBodyAsync(endpoint, Method.Options, parameters);

        return response.IsSuccessful;
    }

    private static Task<RestResponse> ExecuteRequestWithJsonBodyAsync(string endpoint, Method method,
        Dictionary<string, string>? parameters = null, Dictionary<string, string>? headers = null,
        object? body = null)
    {
        var request = GetBasicRequest(endpoint, method, parameters, headers);
        // A null body means no JSON body is attached, as with the GET, DELETE and OPTIONS calls
        // here.
        if (body is not null)
        {
            request = request.WithJsonBody(body);
        }

        return ExecuteRequestAsync(request);
    }

    private static Task<RestResponse> ExecuteRequestWithBytesBody(string endpoint, Method method,
        byte[] bytes, Dictionary<string, string>? parameters = null, Dictionary<string, string>? headers = null)
    {
        var request = GetBasicRequest(endpoint, method, parameters, headers).WithBytesBody(bytes);

        return ExecuteRequestAsync(request);
    }

    private static async Task<RestResponse> ExecuteRequestAsync(RestRequest request)
    {
        return await RestSharpRequest.ApiActionRaw(request, Client);
    }

    private static RestRequest GetBasicRequest(string endpoint, Method method,
        Dictionary<string, string>? parameters = null, Dictionary<string, string>? headers = null)
    {
        var request = new RestRequest(endpoint, method);
        // Null dictionaries are skipped, so callers may omit parameters or headers, and each
        // extension's result replaces the request.
        if (parameters is not null)
        {
            request = request.WithQueryParameters(parameters);
        }

        if (headers is not null)
        {
            request = request.WithHeaders(headers);
        }

        return request;
    }
}
