/*
 * Signs users in to the Discogs API with three-legged OAuth 1.0 using PLAINTEXT signatures, then
 * reads that user's lists and the items in a list. GetUrl gets a request token and keeps it in
 * static state. GetAccessToken must run after it, because it trades that token and the user's
 * verifier for an access token, looks up the user's identity and stores the result in the static
 * User. GetPlaylists and GetReleases read User, so they depend on that earlier sign-in. Every call
 * goes through SendOAuthRequest, which builds the Authorization header and runs one request on a
 * new RestClient.
 */
using System;
using System.Security.Cryptography;
using System.Threading;
using RestSharp;
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Collections.Generic;

namespace Discogs
{
    public class DiscogsClientApi
    {
        /// <summary>
        /// Index 0 is the request token and index 1 its secret. The field is static, so
        /// GetAccessToken can use what GetUrl stored even on another instance.
        /// </summary>
        private static string[] authToken;
        private string key = "YOUR_CONSUMER_KEY";
        private string secret = "YOUR_CONSUMER_SECRET";
        private string useragent = "IxmeRen/1.0 +https://ixmeren.example";
        public static User User { get; set; }
        public string GetUrl()
        {
            string authUrl = "https://discogs.com/oauth/authorize?oauth_token=";

            var response = SendOAuthRequest(Method.Get, "oauth/request_token");

            // The body is form-encoded, such as "oauth_token=abc&oauth_token_secret=xyz", so the
            // first pair's value is taken as the token and the second pair's value as its secret.
            string token = response.Content.Split(new char[] { '&' })[0].Split(new char[] { '=' })[1];
            string silo = response.Content.Split('&')[1].Split('=')[1];

            // authToken is replaced only on HTTP 200; otherwise the authorize URL comes back with
            // no token appended.
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                authToken = new[] { token, silo };
            }

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                authUrl += authToken[0];
            }

            return authUrl;
        }

        public User GetAccessToken(string verifierKey)
        {
            User user = new User();

            // The request token and verifier are sent as extra header fields, and the
            // request-token secret becomes the second half of the PLAINTEXT signature. The first
            // field ends with ", " because SendOAuthRequest adds extra fields with no separator.
            var response = SendOAuthRequest(Method.Post, "oauth/access_token", new[] { "oauth_token=\"" + authToken[0] + "\", ", "oauth_verifier=\"" + verifierKey + "\"" }, authToken[1]);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                string body = response.Content;
                user.accessToken = new[] { body.Split('&')[0].Split('=')[1], body.Split('&')[1].Split('=')[1] };
                // An id of 0 marks a user who has an access token but no identity yet, and stays 0
                // if the identity lookup fails.
                user.id = 0;
            }
            else
            {
                return user;
            }

            // The identity lookup is retried once after one second. If both tries fail, the user
            // comes back with a null username, id 0 and the static User unchanged.
            response = SendAuthenticatedRequest(Method.Get, "oauth/identity", user.accessToken);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                Thread.Sleep(1000);
                response = SendAuthenticatedRequest(Method.Get, "oauth/identity", user.accessToken);

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return user;
                }
            }

            JObject result = JObject.Parse(response.Content);

            user.username = (string)result["username"];
            user.id = (int)result["id"];
            User = user;

            return user;
        }

        public List<Playlist> GetPlaylists()
        {
            var response = SendAuthenticatedRequest(Method.Get, "users/" + User.username + "/lists", User.accessToken);
            JObject obj = JObject.Parse(response.Content);

            return JsonConvert.DeserializeObject<List<Playlist>>(obj["lists"].ToString());
        }

        public List<Release> GetReleases(string idPlaylist)
        {
            var response = SendAuthenticatedRequest(Method.Get, "lists/" + idPlaylist, User.accessToken);
            JObject obj = JObject.Parse(response.Content);

            return JsonConvert.DeserializeObject<List<Release>>(obj["items"].ToString());
        }

        private RestResponse SendAuthenticatedRequest(Method method, string url, string[] accessToken,
            string[] extraHeaders = null)
        {
            List<string> authHeaders = new List<string>();
            // accessToken[0] is the token and accessToken[1] its secret, which is used as the
            // signature half.
            authHeaders.Add("oauth_token=\"" + accessToken[0] + "\"");

            if (extraHeaders != null)
            {
                authHeaders.AddRange(extraHeaders);
            }

            return SendOAuthRequest(method, url, authHeaders.ToArray(), accessToken[1]);
        }

        private RestResponse SendOAuthRequest(Method method, string url, string[] extraAuthHeaders = null,
            string signature = "")
        {
            // A PLAINTEXT signature is the consumer secret and the token secret joined by '&'.
            // During the request-token step the token secret is empty, which gives "secret&".
            // Nonce and timestamp both hold the current Unix time in seconds.
            var auth = "OAuth oauth_consumer_key=\"" + key + "\", "
                       + $"oauth_nonce=\"{GetNow()}\", "
                       + "oauth_signature=\"" + this.secret + "&" + signature + "\", "
                       + $"oauth_timestamp=\"{GetNow()}\", "
                       + "oauth_signature_method=\"PLAINTEXT\"";

            if (extraAuthHeaders != null)
            {
                auth += ", ";
                // Fields are joined with nothing between them, so callers put their own ", "
                // between items.
                foreach (var e in extraAuthHeaders)
                {
                    auth += e;
                }
            }

            RestClient client = new RestClient("https://api.discogs.com/" + url);
            var request = new RestRequest("", method);
            request.AddHeader("content-type", "application/x-www-form-urlencoded");
            request.AddHeader("user-agent", this.useragent);
            request.AddHeader("authorization", auth);

            RestResponse response = client.Execute(request);

            return response;
        }

        private int GetNow()
        {
            // Counts whole seconds since the Unix epoch, cut down to an int.
            return (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
        }
    }

    public class Release
    {
        public string display_title;
    }

    public class Playlist
    {
        public string description;
        public string name;
        public int id;
    }

    public class User
    {
        public string[] accessToken;
        public string username;
        public int id;
    }
}
