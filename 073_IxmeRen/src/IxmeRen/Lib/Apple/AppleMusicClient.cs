/*
 * Holds the state that every Apple Music API call shares: one static RestClient, a cookie
 * container, a user agent string, default headers and three static events. Every field is static,
 * so a constructor or setter called on any instance changes them for all instances. The derived
 * request class reads the client, cookies and headers on each call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Text;
using System.Runtime.Serialization;

using RestSharp;
using IxmeRen.Shared.Json;
using Polly;
using IxmeRen.Lib.Apple.Exceptions;
using IxmeRen.Lib.Apple.Models;
using IxmeRen.Lib.Apple.Enum;
using IxmeRen.Abstractions.RestSharp.Extensions;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using IxmeRen.Abstractions.Localization;
using System.IdentityModel.Tokens.Jwt;

namespace IxmeRen.Lib.Apple
{
    [DataContract(IsReference = false)]
    public class AppleMusicClient : IDisposable
    {
        public delegate void EventHandler(object sender, EventArgs e);
        public static event EventHandler ApiActionError;
        public static event EventHandler ApiActionExecuted;
        public static event EventHandler ApiActionExecuting;

        /// <summary>
        /// Shared by every instance; the static constructor of AppleMusicClientApi creates it.
        /// </summary>
        internal static RestClient Client;
        /// <summary>
        /// Stays null if only the parameterless constructor ever runs; the cookie copy step then
        /// treats it as an empty collection.
        /// </summary>
        protected static CookieContainer CContainer;
        protected static string UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:72.0) Gecko/20100101 Firefox/72.0";
        /// <summary>
        /// Added to every request before the per-call headers.
        /// </summary>
        protected static readonly Dictionary<string, string> HeadersDictionary = new Dictionary<string, string>
        {
            {"Accept-Encoding","gzip, deflate, br"}
        };
        protected static string Realm;

        protected AppleMusicClient() { }

        protected AppleMusicClient(CookieContainer cContainer)
        {
            // Replaces the container for all instances, not just this one, so the last one built
            // with a container decides which cookies get sent.
            CContainer = cContainer;
        }

        public void Dispose()
        {
            // The static client is shared by every instance, so one instance leaves it open.
            GC.SuppressFinalize(this);
        }

        protected static void OnApiActionError(EventArgs e)
        {
            // The events are static, so handlers always get a null sender; the null-conditional
            // call skips raising when nothing is subscribed.
            ApiActionError?.Invoke(null, e);
        }
        protected static void OnApiActionExecuted(EventArgs e)
        {
            ApiActionExecuted?.Invoke(null, e);
        }
        protected static void OnApiActionExecuting(EventArgs e)
        {
            ApiActionExecuting?.Invoke(null, e);
        }

        public void SetUserAgent(string a)
        {
            // Writes the static field, so the new agent applies to every instance.
            UserAgent = a;
        }
    }
}
