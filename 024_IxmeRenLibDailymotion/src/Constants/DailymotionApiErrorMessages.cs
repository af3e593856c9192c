/*
 * Error texts from Dailymotion that DailymotionApiClient compares exactly to choose which
 * exception to throw.
 */
namespace IxmeRen.Lib.Dailymotion.Constants;

internal static class DailymotionApiErrorMessages
{
    public const string TokenExpiredError = "The access token has expired.";
    public const string MalformedAccessToken = "Malformed access token.";
    public const string RefreshTokenIsInvalid = "Invalid refresh token.";
}
