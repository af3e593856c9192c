/*
 * Signals an expired token; ApiClient refreshes and retries once on it.
 */
namespace IxmeRen.Lib.ExternalApiClient.Exceptions
{
	public class ApiTokenExpiredException : Exception
	{
		public ApiTokenExpiredException()
		{}
	}
}
