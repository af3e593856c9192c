/*
 * Holds the access token returned by the login endpoint.
 */
namespace IxmeRen.Lib.BeatSource.Responses
{
    public class LoginResponse
    {
        public string access_token { get; set; }
    }
}
