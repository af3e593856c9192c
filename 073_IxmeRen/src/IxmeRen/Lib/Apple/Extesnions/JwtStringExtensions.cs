using System.IdentityModel.Tokens.Jwt;

namespace IxmeRen.Lib.Apple.Extesnions
{
    public static class JwtStringExtensions
    {
        /// <summary>
        /// Whether the text is a JSON web token that has not expired yet.
        /// </summary>
        public static bool CheckTokenIsValid(string token)
        {
            var handler = new JwtSecurityTokenHandler();
            if (string.IsNullOrWhiteSpace(token) || !handler.CanReadToken(token.Trim()))
                return false;

            return handler.ReadJwtToken(token.Trim()).ValidTo > DateTime.UtcNow;
        }
    }
}
