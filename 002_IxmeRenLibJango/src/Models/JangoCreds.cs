/*
 * Session values the endpoints attach to requests: cookie, user id and CSRF token.
 */
namespace IxmeRen.Lib.Jango.Models;

public class JangoCreds
{
    public string? CookieString { get; set; }

    public string? UserId { get; set; }

    public string? CsrfToken { get; set; }
}
