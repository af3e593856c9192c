/*
 * Authorization exception for a failed token refresh. The first constructor records the refresh
 * token, which the Sentry attribute marks as extra event info; the wrapping constructor leaves it
 * null.
 */
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.ExternalApiClient.Exceptions
{
	public class RefreshTokenException : AuthorizationException
	{
		#region Properties

		[SentryEventAdditionalInfo]
		public string RefreshToken { get; set; }

		#endregion

		#region Constructors

		public RefreshTokenException(string message, string refreshToken) : base(message)
		{
			RefreshToken = refreshToken;
		}

		public RefreshTokenException(string message, Exception innerException) : base(message, innerException)
		{}
		#endregion
	}
}
