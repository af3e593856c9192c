/*
 * Maps the OAuth token reply: access and refresh tokens and expires_in, which OAuth gives in
 * seconds, plus device id and expiration-span fields.
 */
using Newtonsoft.Json;

using System;
namespace PlayMusic.Models.ResponseModel
{
    public class AuthResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken;
        public String DeviceId;
        public TimeSpan ExpirationTime;
        [JsonProperty("expires_in")]
        public int ExpiresIn;
        [JsonProperty("refresh_token")]
        public string RefreshToken;
    }
}
