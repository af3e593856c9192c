/*
 * Holds the user id that Client.Login copies into UserInfo.ApiUserId.
 */
namespace IxmeRen.Lib.Audius.Api;

public class AudiusCredentials
{
    public string UserId { get; set; }

    public AudiusCredentials(string userId)
    {
        UserId = userId;
    }
}
