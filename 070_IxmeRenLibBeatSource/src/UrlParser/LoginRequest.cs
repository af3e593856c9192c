/*
 * Shapes the login request body as a wrapper around a username and password pair.
 */
namespace IxmeRen.Lib.BeatSource.UrlParser
{
    public class LoginRequest
    {
        /// <summary>
        /// Serialized with camel-cased names, so the JSON body nests the credentials under "data".
        /// </summary>
        public LoginData Data { get; set; }

        public LoginRequest()
        {
            
        }
    }

    public class LoginData
    {
        public string Username { get; set; }
        public string Password { get; set; }

        public LoginData()
        {
            
        }
    }


}
