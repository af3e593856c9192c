/*
 * Base for the API classes. It keeps one HTTP client, the fixed headers, the user agent, the
 * cookie container and the realm in static fields, so all instances and subclasses share a single
 * session. Static events with protected raisers let outside code observe API actions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using AmazonMusic.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp.Portable;
using RestSharp.Portable.HttpClient;

namespace AmazonMusic
{
    [DataContract]
    public class AmazonMusicClient : IDisposable
    {
        #region Client
        internal static RestClient Client;

        /// <summary>
        /// Sent with every request, after the caller's own headers.
        /// </summary>
        protected static readonly Dictionary<string, string> HeadersDictionary = new Dictionary<string, string>
        {
            { "X-Requested-With", "XMLHttpRequest" },
            { "Accept-Encoding", "gzip, deflate, br" },
            { "Accept-Language", "en-US,en;q=0.8,en-US;q=0.5,en;q=0.3" },
            { "Content-Encoding", "amz-1.0" }
        };
        /// <summary>
        /// Static, so SetUserAgent changes it for every instance even though SetUserAgent is an
        /// instance method.
        /// </summary>
        protected static string UserAgent =
            "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:72.0) Gecko/20100101 Firefox/72.0";
        #endregion
        #region Controller
        public delegate void EventHandler(object sender, System.EventArgs e);
        public static event EventHandler ApiActionError;
        public static event EventHandler ApiActionExecuted;
        public static event EventHandler ApiActionExecuting;
        /// <summary>
        /// The sender is always null because the events are static, so subscribers must take any
        /// data from e.
        /// </summary>
        protected static void OnApiActionError(System.EventArgs e)
        {
            ApiActionError?.Invoke(null, e);
        }

        protected static void OnApiActionExecuted(System.EventArgs e)
        {
            ApiActionExecuted?.Invoke(null, e);
        }
        
        protected static void OnApiActionExecuting(System.EventArgs e)
        {
            ApiActionExecuting?.Invoke(null, e);
        }

        public void SetUserAgent(string a)
        {
            UserAgent = a;
        }
        protected static System.Net.CookieContainer CContainer;
        protected static string Realm;
        #endregion
        /// <summary>
        /// Overwrites the static container, so the cookies of the newest instance built this way
        /// are used by every instance.
        /// </summary>
        protected AmazonMusicClient(System.Net.CookieContainer cContainer)
        {
            CContainer = cContainer;
        }

        protected AmazonMusicClient()
        {
            
        }
        public void Dispose()
        {
            // Does nothing if no request has run yet, because the client is only created on the first
            // call. It also ends the session shared by every instance; the next request creates a new client.
            Client?.Dispose();
            Client = null;
            System.GC.SuppressFinalize(this);
        }
    }
}
