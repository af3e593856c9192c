/*
 * Holds a redirect result, either an authorization code or the provider's error.
 */
namespace IxmeRen.OAuth2.LocalServer.Models;

public class AuthCode {
    public string Code { get; init; }
    public string Error { get; init; }

    public AuthCode(string code, string error) {
        Code = code;
        Error = error;
    }
}
