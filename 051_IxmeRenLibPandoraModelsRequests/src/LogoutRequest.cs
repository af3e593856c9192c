/*
 * Carries no body fields; only the logout endpoint path reaches the base class.
 */
namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class LogoutRequest : Base.Request
{
    public LogoutRequest() : base("/api/v1/auth/logout")
    {
    }
}
