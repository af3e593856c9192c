namespace IxmeRen.Lib.MixCloud.Models;

/// <summary>
/// The account whose pages the requests read.
/// </summary>
public class AuthorizationResponse
{
    public User User { get; set; }
}
