/*
 * Holds the app's OAuth client id, secret and redirect URL, shared by subclasses, and builds the
 * authorization-code URL from them.
 */
using IxmeRen.Lib.Dailymotion.Constants;

namespace IxmeRen.Lib.Dailymotion;

public class ClientBase
{
    protected const string clientId = "YOUR_CLIENT_ID";

    protected const string clientSecret = "YOUR_CLIENT_SECRET";

    protected const string redirectUrl = "https://app.example/cl";

    /// <summary>
    /// Get the authorization URL for Dailymotion.
    /// </summary>
    public static string GetAuthCodeUrl()
    {
        // The values are inserted as they stand, without URL encoding.
        return $"{Endpoints.ApiRoot}/oauth/authorize?client_id={clientId}&response_type=code&redirect_uri={redirectUrl}";
    }
}
