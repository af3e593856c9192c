/*
 * Holds an OAuth access token and a refresh token as plain strings.
 */
namespace IxmeRen.Lib.Sonos.Models
{
    public class SonosCredentials
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }
    }
}
