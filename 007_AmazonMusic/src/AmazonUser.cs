using System.Net;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.AmazonMusic.Helper;
using IxmeRen.Shared.Json;
using RestSharp;

namespace AmazonMusic
{
    /// <summary>
    /// A signed-in user: the cookies of the web session and the config read with them.
    /// </summary>
    public class AmazonUser
    {
        /// <summary>
        /// The web player's address; the library paths follow it ("{BaseUrl}{realm}/api/...").
        /// </summary>
        public static string BaseUrl { get; set; } = "https://music.amazon.com/";

        public AmazonUser(CookieContainer cookies, UserInfo userInfo)
        {
            Cookies = cookies;
            UserInfo = userInfo;
        }

        public CookieContainer Cookies { get; }

        public UserInfo UserInfo { get; private set; }

        /// <summary>
        /// The site the session was opened on; the config is read from it (BaseUrl when empty).
        /// </summary>
        public string SiteOrigin { get; set; }

        /// <summary>
        /// Reads the config again with the session's cookies, which renews the access and CSRF
        /// tokens.
        /// </summary>
        public async Task<UserInfo> RefreshUserInfoAsync()
        {
            var url = TokenConfigHelper.BuildTokenConfigUrl(SiteOrigin);
            var request = RestSharpRequest.RequestPrepare(url);
            var cookies = TokenConfigHelper.GetSiteCookies(Cookies.GetAllCookies(), url);
            request.AddHeader("Cookie", string.Join("; ", cookies.Select(x => $"{x.Key}={x.Value}")));

            var response = await RestSharpRequest.ApiActionRaw(request);
            UserInfo = JsonSerializer.Deserialize<UserInfo>(response.Content);
            return UserInfo;
        }
    }
}
