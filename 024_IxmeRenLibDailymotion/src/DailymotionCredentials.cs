/*
 * Holds an access token and its refresh token as settable strings.
 */
namespace IxmeRen.Lib.Dailymotion;

public class DailymotionCredentials
{
    public string AccessToken { get; set; }
    public string RefreshToken { get; set; }
}
