/*
 * Holds the sign-in url returned for an account sign-in token.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountSigninToken
    {
        [Newtonsoft.Json.JsonProperty("signinUrl")]
        public string SigninUrl { get; set; }
    }
}
