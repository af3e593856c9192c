/*
 * Generates PKCE values: a random verifier, its SHA-256 challenge and a random state, all
 * base64url-encoded without padding.
 */
using System.Security.Cryptography;
using System.Text;
using IxmeRen.OAuth2.Models;

namespace IxmeRen.OAuth2.Utils;

public static class Pkce {
    private static string CreateCodeVerifier(int length) {
        // Length counts random bytes, not characters; for example, 64 bytes encode to 86
        // characters.
        return Base64Url(RandomNumberGenerator.GetBytes(length));
    }

    private static string CreateCodeChallenge(string codeVerifier) {
        using var hash = SHA256.Create();
        return Base64Url(hash.ComputeHash(Encoding.ASCII.GetBytes(codeVerifier)));
    }

    private static string Base64Url(byte[] bytes) {
        // Makes the output URL-safe by swapping + and / and dropping = padding.
        return Convert.ToBase64String(bytes)
            .Replace("+", "-")
            .Replace("/", "_")
            .Replace("=", "");
    }

    public static PkceConfig GetPkceConfig(int length = 64) {
        var verifier = CreateCodeVerifier(length);
        var challenge = CreateCodeChallenge(verifier);
        // 16 random bytes give a 22-character state.
        var state = Base64Url(RandomNumberGenerator.GetBytes(16));
        return new PkceConfig(verifier, challenge, state);
    }
}
