/*
 * Sends REST calls through the client shared in RequestBase. Each public entry point builds a
 * request with PrepareRequest, which adds the default headers, any query parameters, a JSON body
 * and, when AuthData is set, an authorization header. The request then either has its body
 * deserialized, has its result discarded, or returns the raw response. In the first two cases,
 * failures become default or are ignored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Shared.Json;
using Newtonsoft.Json;
using RestSharp;

namespace IxmeRen.Lib.BeatSource.ClientBase
{
	public sealed partial class Request : RequestBase
	{
		public static Task<T> ApiAction<T>(Uri uri, Method method, object? body = null, Dictionary<string, string?>? parameters = null)
		{
			var preparedRequest = PrepareRequest(uri, method, body, parameters);

			return ApiAction<T>(preparedRequest);
		}

		public static Task ApiAction(Uri uri, Method method, object? body = null, Dictionary<string, string?>? parameters = null)
		{
			var preparedRequest = PrepareRequest(uri, method, body, parameters);

			return ApiAction(preparedRequest);
		}

		public static Task<RestResponse> ResponseApiAction(Uri uri, Method method, object? body = null, Dictionary<string, string?>? parameters = null)
		{
			var preparedRequest = PrepareRequest(uri, method, body, parameters);

			// This path has no try/catch, so exceptions from ExecuteAsync reach the caller, and an
			// unsuccessful response is returned as is.
			return Client.ExecuteAsync(preparedRequest);
		}

		static async Task<T?> ApiAction<T>(RestRequest request)
		{
			try
			{
				var response = await Client!.ExecuteAsync(request);

				if (!response.IsSuccessful)
					return default;

				var responseString = Encoding.UTF8.GetString(response.RawBytes!, 0, response.RawBytes!.Length);

				// A non-success status and a body of exactly "{}" both give default rather than an
				// empty object. Any exception, including malformed JSON, also gives default.
				return responseString.Equals("{}")
					? default
					: JsonConvert.DeserializeObject<T>(responseString, new JsonSerializerSettings
					{
						NullValueHandling = NullValueHandling.Ignore
					});
			}
			catch (Exception)
			{
				return default;
			}
		}

		static async Task ApiAction(RestRequest request)
		{
			try
			{
				await Client!.ExecuteAsync(request);
			}
			catch (Exception)
			{
				// ignored
			}
		}

		static RestRequest PrepareRequest(Uri uri, Method method, object? body = null, Dictionary<string, string?>? parameters = null)
		{
			var request = new RestRequest(uri, method)
				.WithHeaders(HeadersDictionary);

			if (parameters != null)
				request.WithQueryParameters(parameters);

			if (body != null)
				request.WithJsonBody(body);

			// AuthData is read when the request is prepared, so setting it only affects requests
			// prepared afterward.
			if (AuthData != null)
				request.AddHeader("authorization", $"{AuthData.TokenType} {AuthData.AccessToken}");

			return request;
		}
	}
}
