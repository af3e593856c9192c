/*
 * Holds the email and identifier returned for a user profile.
 */
namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Authentication
{
    public class UserProfileResponse
    {
        public string Email { get; set; }
        public string IHeartId { get; set; }
    }
}
