/*
 * Sends authenticated REST requests for a user and keeps that user's access/refresh token pair
 * current. ApiActionAsync runs ApiAction under a Polly policy. ApiAction adds the access token as
 * a query parameter, passes the decoded body to the subclass's ProcessResponseError, then
 * deserializes it. If ApiTokenExpiredException escapes, RefreshToken posts the refresh token,
 * updates User.Token in place and raises TokenRefreshed, and the request runs once more. SetUser
 * must be called first.
 */
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.ExternalApiClient.Constants;
using IxmeRen.Lib.ExternalApiClient.Exceptions;
using IxmeRen.Lib.ExternalApiClient.Models;
using IxmeRen.Lib.ExternalApiClient.Models.Responses;
using IxmeRen.Shared.Json;
using Polly;
using RestSharp;
using System.Text;

namespace IxmeRen.Lib.ExternalApiClient
{
	public abstract class ApiClient
	{
		#region Fields
		/// <summary>
		/// Shared mutable state: RefreshToken overwrites this user's Token fields, so the retried
		/// request picks up the new access token.
		/// </summary>
		protected User User;
		protected readonly string ClientId;
		protected readonly string ClientSecret;
		protected readonly string ApiUrl;

		#endregion

		#region Events
		public event EventHandler<TokenRefreshEventArgs>? TokenRefreshed;

		#endregion

		#region Constructors
		public ApiClient(string clientId, string clientSecret, string apiUrl, EventHandler<TokenRefreshEventArgs>? onTokenRefreshed)
		{
			ClientId = clientId;
			ClientSecret = clientSecret;
			ApiUrl = apiUrl;

			// A null handler adds nothing, so the event stays unsubscribed.
			TokenRefreshed += onTokenRefreshed;
		}
		#endregion

		protected abstract void ProcessRefreshTokenError(string error);
		protected abstract void ProcessResponseError(string responseString);

		public virtual Task<T> ApiActionAsync<T>(RestRequest request)
		{
			return this.HandleRequest<T>(request);
		}

		private Task<T> HandleRequest<T>(RestRequest request)
		{
			// Only one retry: a second ApiTokenExpiredException, or any other exception, goes to
			// the caller.
			return Policy.Handle<ApiTokenExpiredException>()
						.RetryAsync(1, async (exception, _, _) =>
						{
							await RefreshToken();
						})
						.ExecuteAsync(() =>
						{
							return ApiAction<T>(request);
						});
		}

		private async Task<T> ApiAction<T>(RestRequest request)
		{
			Dictionary<string, string> queryParameters = new()
			{
				{ "access_token", User.Token.AccessToken }
			};

			RestResponse response = await request.WithQueryParameters(queryParameters)
									  .ApiActionRaw();

			string responseString = Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length);

			// Subclasses inspect the raw body here; throwing ApiTokenExpiredException is what
			// starts the refresh-and-retry in HandleRequest.
			ProcessResponseError(responseString);

			// An empty body or the literal "{}" yields default(T), e.g. null for reference types.
			return string.IsNullOrEmpty(responseString) || responseString.Equals("{}")
				? default!
				: responseString.Deserialize<T>();
		}

		public async Task RefreshToken()
		{
			Dictionary<string, string> body = new()
			{
				{ "client_id", ClientId },
				{ "client_secret", ClientSecret },
				{ "grant_type", "refresh_token" },
				{ "refresh_token", User.Token.RefreshToken }
			};

			RestResponse response = await RestSharpRequest.RequestPrepare(ApiUrl, Method.Post)
									  .WithUrlencodedBody(body)
									  .ApiActionRaw();

			string responseString = Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length);

			// A null error_description is taken as a successful refresh.
			string error = responseString.Deserialize<ErrorResponse>().ErrorDescription;

			if (error == null)
			{
				AuthTokenResponse authToken = responseString.Deserialize<AuthTokenResponse>();

				User.Token.AccessToken = authToken.AccessToken;
				User.Token.RefreshToken = authToken.RefreshToken;

				OnTokenRefreshed(new TokenRefreshEventArgs(User));
			}
			else
			{
				ProcessRefreshTokenError(error);
			}
		}

		public void SetUser(User user)
		{
			User = user;
		}

		private void OnTokenRefreshed(TokenRefreshEventArgs e)
		{
			TokenRefreshed?.Invoke(this, e);
		}
	}
}
