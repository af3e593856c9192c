namespace IxmeRen.OAuth2.Const;

/// <summary>
/// Endpoints constants.
/// </summary>
public static class Endpoints
{
    /// <summary>
    /// Both the hub endpoint and the callback build on this base, so changing it moves both.
    /// </summary>
    private const string OAuth2ApiBase = "https://oauth-service.example/oauth2";
    
    /// <summary>
    /// Hub code endpoint.
    /// </summary>
    public static string GetCodeHubEndpoint(string state) => $"{OAuth2ApiBase}/code?state={state}";
    
    /// <summary>
    /// Callback endpoint for the authorization flow.
    /// </summary>
    public const string CodeCallback = $"{OAuth2ApiBase}/callback";
}
