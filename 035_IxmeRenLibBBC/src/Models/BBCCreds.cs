/*
 * Holds the raw cookie header value sent with page requests.
 */
namespace IxmeRen.Lib.BBC.Models;

public class BBCCreds
{
    public string CookieString { get; set; }
}
