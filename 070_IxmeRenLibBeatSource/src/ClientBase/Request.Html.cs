using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp.Extensions;
using RestSharp;

namespace IxmeRen.Lib.BeatSource.ClientBase
{
	public sealed partial class Request
	{
		/// <summary>
		/// Loads a web page with the given query parameters and headers and returns its HTML; an
		/// unsuccessful status throws <see cref="FailedHttpRequestException"/>.
		/// </summary>
		public static async Task<string> HtmlAction(Uri uri, Method method, Dictionary<string, string> parameters = null,
			Dictionary<string, string> headers = null)
		{
			var request = new RestRequest(uri, method);

			if (headers != null)
				request.WithHeaders(headers);

			if (parameters != null)
				request.WithQueryParameters(parameters);

			var response = await Client.ExecuteAsync(request);

			if (!response.IsSuccessful)
				throw new FailedHttpRequestException(response);

			return response.Content;
		}
	}
}
