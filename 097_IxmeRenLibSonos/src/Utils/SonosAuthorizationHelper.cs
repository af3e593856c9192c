/*
 * Builds the parameters for an OAuth2 authorization-code request with the playback-control-all
 * scope. Each call creates a new GUID for State, so the caller must keep that instance to check
 * the value that comes back.
 */
using IxmeRen.OAuth2.Models;

namespace IxmeRen.Lib.Sonos.Utils
{
    public static class SonosAuthorizationHelper
    {
        public static OAuth2AuthorizationParameters GetSonosOAuth2AuthorizationParameters()
        {
            return new OAuth2AuthorizationParameters
            {
                ClientId = "YOUR_CLIENT_ID",
                ClientSecret = "YOUR_CLIENT_SECRET",
                ResponseType = "code",
                Scope = "playback-control-all",
                State = Guid.NewGuid().ToString(),
                AuthorizationEndpoint = "https://api.sonos.com/login/v3/oauth"
            };
        }
    }
}
