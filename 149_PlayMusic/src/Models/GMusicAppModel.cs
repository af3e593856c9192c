/*
 * Holds static, process-wide settings for an OAuth client of a music API. These are the client id
 * and secret, redirect URI, scope, token endpoint and API base URL. It also holds mutable shared
 * state for the authorization code and the current credentials.
 */
using System;
using System.Collections.Generic;
using PlayMusic.Models.ResponseModel;
namespace PlayMusic.Models
{
    public class GMusicAppModel
    {
        public static readonly Dictionary<string, object> GoogleJson;
        public static readonly string ClientID = "YOUR_CLIENT_ID";
        public static readonly string ClientSecret = "YOUR_CLIENT_SECRET";
        /// <summary>
        /// The out-of-band redirect URI, under which the authorization code is shown to the user
        /// for copying instead of being sent to a callback.
        /// </summary>
        public static readonly string RedirectURI = "urn:ietf:wg:oauth:2.0:oob";
        public static readonly string Scope = "https://www.googleapis.com/auth/skyjam";
        public static readonly Uri OAuthTokenUrl = new Uri("https://accounts.google.com/o/oauth2/token");
        public static readonly Uri GoogleMusicApiUrl = new Uri("https://mclients.googleapis.com/sj/v2.5/");
        public static string OAuthCode = "";

        private static AuthResponse _authCredentials;
        public static AuthResponse AuthCredentials
        {
            get
            {
                // Lazily creates an empty AuthResponse on first read, so this getter never returns
                // null, even after null is assigned.
                return _authCredentials ?? (_authCredentials = new AuthResponse());
            }
            set
            {
                _authCredentials = value;
            }
        }
    }
}
