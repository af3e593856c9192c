/*
 * User credentials: a raw cookie header value and the user name.
 */
namespace IxmeRen.Lib.TuneFind.Models;

public class TuneFindCreds
{
    public string? CookieString { get; set; }
    public string? UserName { get; set; }
}
