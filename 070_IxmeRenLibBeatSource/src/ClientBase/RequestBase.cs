/*
 * Holds state shared by the Request methods: one lazily created RestClient for the API base URL,
 * default headers, and the login response used for authorization.
 */
using System.Collections.Generic;
using IxmeRen.Lib.BeatSource.ApiModel.Response;
using RestSharp;

namespace IxmeRen.Lib.BeatSource.ClientBase;

public class RequestBase
{
	static RestClient? _client;

	protected static readonly Dictionary<string, string> HeadersDictionary = new()
	{
		{ "Accept-Encoding", "gzip, deflate, br" },
		{ "Content-Type", "application/json" }
	};

	internal static RestClient Client => _client ??= new RestClient(Constants.ApiEndpoints.ApiUrl);

	internal static LoginResponse? AuthData;
}
