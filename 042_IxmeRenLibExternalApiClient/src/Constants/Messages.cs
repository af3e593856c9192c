/*
 * Holds the fixed message text for a failed token refresh.
 */
namespace IxmeRen.Lib.ExternalApiClient.Constants
{
    public static class Messages
    {
        public static readonly string RefreshTokenError = "Refresh token failed: refresh token is invalid";
    }
}
