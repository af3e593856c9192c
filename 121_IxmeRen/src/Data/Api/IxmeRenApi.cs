/*
 * Sends POST requests to one API host, where each call names an action and carries form
 * parameters. Both public ApiAction overloads build a RestRequest from the Url template and the
 * action name, copy every dictionary entry onto it as a parameter, and pass it to the private
 * overload. The second overload also attaches a text body as a file.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IxmeRen.Helper;
using RestSharp.Portable;
using RestSharp.Portable.HttpClient;

namespace IxmeRen.Data.Api
{
    class IxmeRenApi : IxmeRenClient
    {
        private static readonly Uri Url = new Uri("http://api-server.example/{0}");

        public static Task<T> ApiAction<T>(string action, Dictionary<string, string> parameters)
        {
            var request = new RestRequest(Url.With(action), Method.POST);
            foreach (var parameter in parameters)
            {
                request.AddParameter(parameter.Key, parameter.Value);
            }
            return ApiAction<T>(request);
        }

        public static Task<T> ApiAction<T>(string action, Dictionary<string, string> parameters, string content, string name)
        {
            var request = new RestRequest(Url.With(action), Method.POST);
            foreach (var parameter in parameters)
            {
                request.AddParameter(parameter.Key, parameter.Value);
            }
            // The string is turned into a stream, read back as bytes and attached, with name used
            // as both the form field and the file name.
            request.AddFile(name, new StreamContent(StreamFromString.GenerateStreamFromString(content)).ReadAsByteArrayAsync().Result, name);
            return ApiAction<T>(request);
        }

        private static async Task<T> ApiAction<T>(IRestRequest request)
        {
            return default(T);
        }
    }

    class IxmeRenApiImpl : IxmeRenApi
    {
    }
}
