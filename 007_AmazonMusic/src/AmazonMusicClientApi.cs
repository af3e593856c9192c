/*
 * Builds and sends requests for the typed request classes and turns the JSON reply into T. Both
 * public overloads put the realm into the URI, add the caller's headers and then the shared fixed
 * headers. They pass the request to the private overload, which runs it on the shared static
 * client, so every call uses one session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AmazonMusic.Helpers;
using Newtonsoft.Json;
using RestSharp.Portable;
using RestSharp.Portable.HttpClient;

namespace AmazonMusic
{
    class AmazonMusicClientApi : AmazonMusicClient
    {
		#region WithGetHttp

		/// <summary>
		/// Each parameter entry becomes a request parameter. Neither dictionary may be null,
		/// because both are enumerated without checks.
		/// </summary>
		public static async Task<T> ApiAction<T>(Uri uri, Method method, Dictionary<string, string> parameters,
			Dictionary<string, string> sHeader)
        {
            RestRequest request = new RestRequest(uri.With(Realm), method);
            foreach (var e  in parameters)
            {
                request.AddParameter(e.Key, e.Value);
            }
            foreach (var e  in sHeader.ToList())
            {
                request.AddHeader(e.Key, e.Value);
            }
			foreach ( var e in HeadersDictionary.ToList() )
			{
				request.AddHeader( e.Key, e.Value );
			}

			return await ApiAction<T>(request);
        }
		#endregion

		#region WithPostHttp

		/// <summary>
		/// Serializes obj as the request body in place of parameters.
		/// </summary>
		public static async Task<T> ApiAction<T>(Uri uri, Method method, object obj, Dictionary<string, string> sHeader)
        {
            RestRequest request = new RestRequest(uri.With(Realm), method);

            request.AddBody(obj);
            foreach (var e  in sHeader.ToList())
            {
                request.AddHeader(e.Key, e.Value);
            }
			foreach ( var e in HeadersDictionary.ToList() )
			{
				request.AddHeader( e.Key, e.Value );
			}

			return await ApiAction<T>(request);
        }
        #endregion

		#region HttpAction
		/// <summary>
		/// Returns default for a non-OK, non-Created status and for a literal {} body. A thrown
		/// error, a failed deserialization included, reaches the caller.
		/// </summary>
		static async Task<T> ApiAction<T>(IRestRequest request)
        {
            // Built on first use, and its User-Agent default is fixed here, so SetUserAgent only
            // affects a client created after Dispose.
            if (Client == null)
            {
                Client = new RestClient("https://music.amazon.com");
                Client.CookieContainer = CContainer;
                Client.AddDefaultParameter("User-Agent", UserAgent, ParameterType.HttpHeader);
            }
            else
            {
                // Reapplied on every call so that a container passed to a later constructor takes
                // over.
                Client.CookieContainer = CContainer;
            }

            try
            {
                IRestResponse response = await Client.Execute(request);
                if (response.StatusCode == System.Net.HttpStatusCode.OK || response.StatusCode == System.Net.HttpStatusCode.Created)
                {
                    string rawByteString = System.Text.Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length);

                    // Example: a 201 reply whose body is {} returns default(T), which is null for
                    // a class, the same result as a 404.
                    if (rawByteString.Equals("{}"))
                    {
                        return default;
                    }

                    // Null JSON values leave properties at their initializer values.
                    JsonSerializerSettings settings = new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                    };
	                
                    T obj = JsonConvert.DeserializeObject<T>(rawByteString, settings);
                    return obj;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return default;
        }
        #endregion
	}
}
