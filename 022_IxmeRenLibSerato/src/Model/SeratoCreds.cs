/*
 * Cookie header value and user id for Serato session requests.
 */
namespace IxmeRen.Lib.Serato.Model;

public class SeratoCreds
{
    public string? CookieString { get; set; }
    public string? UserId { get; set; }
}
