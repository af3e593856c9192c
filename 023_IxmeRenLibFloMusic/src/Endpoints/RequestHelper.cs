/*
 * Builds every Flo API request: the path is prefixed with ApiRoot, the same app-version and
 * OS-type headers are attached, and query parameters can be added.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using RestSharp;
using System.Collections.Generic;

namespace IxmeRen.Lib.FloMusic.Endpoints
{
    public static class RequestHelper
    {
        private static Dictionary<string,string> _defaultHeaders = new Dictionary<string,string>() 
        {
            ["x-gm-app-version"]="7.2.0",
            ["x-gm-os-type"]="WEB"
        };
        private static string ApiRoot = "https://www.music-flo.com/api/";
        public static RestRequest BaseRequest(string url, Method method) => RestSharpRequest.RequestPrepare(ApiRoot + url, method).WithHeaders(_defaultHeaders);
        /// <summary>
        /// Builds the base request first and then adds the query parameters; TrackEndpoint passes
        /// page and size through here.
        /// </summary>
        public static RestRequest BaseRequest(string url, Method method, Dictionary<string,string> queryParameters) => BaseRequest(url, method).WithQueryParameters(queryParameters);
    }
}
