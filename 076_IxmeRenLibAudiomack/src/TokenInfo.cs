namespace IxmeRen.Lib.Audiomack
{
    /// <summary>
    /// The OAuth token pair of a signed-in user, sent with the requests made on their behalf.
    /// </summary>
    public class TokenInfo
    {
        public TokenInfo(string token, string secret)
        {
            Token = token;
            Secret = secret;
        }

        public string Token { get; }
        public string Secret { get; }
    }
}
