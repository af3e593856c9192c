/*
 * Fetches the signed-in user's nickname from the account info service.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Joox.Endpoints.Base;
using IxmeRen.Lib.Joox.Models;
using IxmeRen.Lib.Joox.Models.ResponseModels;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Joox.Endpoints
{
    public class UserEndpoint : BaseEndpoint
    {
        private const string UserInfoUrl = "https://api.joox.com/joox_http_web_pc/family_plan/get_vip_info";
        public UserEndpoint(JooxCreds creds) : base(creds)
        {
        }

        public async Task<string> GetUser()
        {
            // The wmid and session key go into the URL as GetUrlWithCreds would add them. The
            // whole cookie string is passed as an explicit Cookie header instead of through
            // AddAuthCookie.
            var url = new Uri(UserInfoUrl.SetUrlParameter("wmid", Creds.Wmid.ToString()).SetUrlParameter("s", Creds.SessionKey));
            var headers = new Dictionary<string, string>
            {
                { "Cookie", Creds.CookieString}
            };

            var response = await RestSharpRequest.ApiActionAsync<UserInfoResponseModel>(url, Method.Get, headers);

            // A null UserData or User in the response throws NullReferenceException here.
            return response.UserData.User.Nickname;
        }
    }
}
