/*
 * Builds SAPISIDHASH authorization header values. ToHash joins its parameters with spaces, takes
 * the SHA-1 of that text as lowercase hex and prefixes the current Unix seconds, giving "T_<40 hex
 * chars>". Both public builders pass the current time, the sapisid and an origin as those
 * parameters, so the timestamp appears both inside the hash and as the prefix.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace IxmeRen.Lib.YouTube.Core.Helper;

public static class SapisidHash
{
    public static string ToHash(params string[] hashParams) {
        var paramsString = string.Join(" ", hashParams);
        var unixTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        var paramsStringHash = Hash(paramsString);

        var resultString = $"{unixTimestamp}_{paramsStringHash}";
        return resultString;
    }

    public static string ToYtmHash(string sapisid) {
        var paramsHash = ToHash(
            DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(), sapisid, "https://music.youtube.com"
        );
        return $"SAPISIDHASH {paramsHash}";
    }

    public static string ToYtHash(string datasyncId, string sapisid) {
        var paramsHash = ToHash(
            datasyncId, DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(), sapisid, "https://www.youtube.com"
        ) + "_u";
        // The YouTube variant also hashes datasyncId first and appends "_u", and that one value
        // then fills all three SAPISID fields.
        return $"SAPISIDHASH {paramsHash} SAPISID1PHASH {paramsHash} SAPISID3PHASH {paramsHash}";
    }

    private static string Hash(string input) {
        using var sha1 = SHA1.Create();
        byte[] bytes = sha1.ComputeHash(Encoding.UTF8.GetBytes(input));
        StringBuilder builder = new StringBuilder(bytes.Length * 2);
        foreach (byte b in bytes) {
            builder.Append(b.ToString("x2"));
        }

        return builder.ToString();
    }
}
