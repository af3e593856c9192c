/*
 * Holds an access token and a refresh token as settable strings.
 */
namespace IxmeRen.Lib.JamendoAPI
{
    public class JamendoCredentials
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
    }
}
