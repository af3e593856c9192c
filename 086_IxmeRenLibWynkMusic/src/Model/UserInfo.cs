/*
 * Credentials shared by all endpoints: the token keys request signatures, the user id goes into
 * requests.
 */
namespace IxmeRen.Lib.WynkMusic.Model;

public class UserInfo
{
    public string AccessToken { get; set; } = default!;

    public string UserId { get; set; } = default!;
}
