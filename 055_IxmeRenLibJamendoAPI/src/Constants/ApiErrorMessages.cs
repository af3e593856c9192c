/*
 * Fixed error texts for an expired or invalid access token and an invalid refresh token, visible
 * only inside this assembly.
 */
namespace IxmeRen.Lib.JamendoAPI.Constants
{
    internal static class ApiErrorMessages
    {
        public const string TokenExpiredError = "Jamendo Api Access Token Error: The access token provided has expired";
        public const string InvalidTokenError = "Jamendo Api Access Token Error: The access token provided is invalid";
        public const string RefreshTokenIsInvalid = "Invalid refresh token";
    }
}
