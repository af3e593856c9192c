/*
 * Adds a Cookie header built from the Wmid and SessionKey of the credentials to a RestSharp
 * request.
 */
using IxmeRen.Lib.Joox.Models;
using RestSharp;

namespace IxmeRen.Lib.Joox.Extensions
{
    internal static class RestSharpJooxExtensions
    {
        public static RestRequest AddAuthCookie(this RestRequest restRequest, JooxCreds creds)
            => restRequest.AddHeader("Cookie", $"wmid={creds.Wmid}; session_key={creds.SessionKey};");
    }
}
