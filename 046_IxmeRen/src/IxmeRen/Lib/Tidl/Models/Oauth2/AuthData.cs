using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Oauth2;

/// <summary>
/// The answer to a device authorization request.
/// </summary>
public class AuthData
{
    [JsonProperty("deviceCode")]
    public string DeviceCode { get; set; }

    [JsonProperty("userCode")]
    public string UserCode { get; set; }

    [JsonProperty("verificationUri")]
    public string VerificationUri { get; set; }

    /// <summary>
    /// Without the scheme, e.g. "link.tidal.com/ABCDE".
    /// </summary>
    [JsonProperty("verificationUriComplete")]
    public string VerificationUriComplete { get; set; }

    /// <summary>
    /// Seconds the code stays valid; the client counts it down while polling.
    /// </summary>
    [JsonProperty("expiresIn")]
    public int ExpiresIn { get; set; }

    [JsonProperty("interval")]
    public int Interval { get; set; }
}
