namespace IxmeRen.OAuth2.Models;

/// <summary>
/// Represents an authorization code.
/// </summary>
public class OAuth2AuthorizationCode
{
    /// <summary>
    /// The authorization code.
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// The state value.
    /// </summary>
    public string State { get; set; }
    
    /// <summary>
    /// The error response.
    /// </summary>
    public string Error { get; set; }
}
