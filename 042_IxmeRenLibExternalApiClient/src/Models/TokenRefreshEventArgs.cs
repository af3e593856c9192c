/*
 * Carries the user whose tokens were just replaced to TokenRefreshed subscribers.
 */
namespace IxmeRen.Lib.ExternalApiClient.Models
{
	public class TokenRefreshEventArgs : EventArgs
	{
		#region Properties
		public User User { get; set; }

		#endregion

		#region Constructors
		public TokenRefreshEventArgs(User user)
		{
			User = user;
		}
		#endregion
	}
}
