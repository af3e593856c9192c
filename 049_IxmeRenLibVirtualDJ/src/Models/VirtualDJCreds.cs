/*
 * Holds the raw Cookie header value sent with the client's requests.
 */
namespace IxmeRen.Lib.VirtualDJ.Models;

public class VirtualDJCreds
{
    public string FullCookieString { get; set; }
}
