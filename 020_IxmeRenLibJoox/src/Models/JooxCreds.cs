/*
 * Credentials whose Wmid and SessionKey form the auth cookie header.
 */
namespace IxmeRen.Lib.Joox.Models
{
    public class JooxCreds
    {
        public int Wmid { get; set; }
        
        public string? SessionKey { get; set; }

        public string? CookieString { get; set; }
    }
}
