/*
 * Exception type carrying an optional message about failed authorization.
 */
namespace IxmeRen.Lib.Zvooq;

class AuthorizationException : Exception
{
    public AuthorizationException() { }
    public AuthorizationException(string message) : base(message) {}
}
