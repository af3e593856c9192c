/*
 * Translates text to English through the public Google Translate web endpoint, sending the request
 * with RestSharp through RestSharpRequest. TranslateIfNeededAsync skips the network call when
 * Transliteration reports the text as ASCII. IsChanged tells whether a translation differs from
 * its source, ignoring case and outer whitespace.
 */
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Shared.SearchEngine.Models;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.ViewModels.Exceptions;
using RestSharp;
using System;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.Shared.SearchEngine.Helpers;

public static class TranslateHelper
{
    public static async Task<string> TranslateToEnglishAsync(string text, CancellationToken token)
    {
        // Uri.EscapeDataString escapes the text so that spaces, ampersands and non-ASCII
        // characters survive as one query value.
        var resultRestSharpResponse = await RestSharpRequest
            .ApiActionRaw(new RestRequest("https://translate.googleapis.com/translate_a/single?" +
                "client=gtx&" +
                "sl=auto&" +
                "tl=en&" +
                "dt=t&q=" +
                $"{Uri.EscapeDataString(text)}"), token);

        if (!resultRestSharpResponse.IsSuccessful)
        {
            throw new FailedHttpRequestException(resultRestSharpResponse);
        }

        // Captures only the first quoted string after the opening triple bracket. A body starting
        // [[["Hello world","... yields Hello world, and any later segments are ignored.
        var match = Regex.Match(resultRestSharpResponse.Content!, @"\[\[\[""([^""]+)""");

        if (!match.Success)
        {
            // A successful response whose body lacks that pattern is reported as a format error.
            throw new WrongFormatException(resultRestSharpResponse.ErrorMessage);
        }

        return match.Groups[1].Value;
    }

    public static async Task<string> TranslateIfNeededAsync(string value, CancellationToken token)
    {
        if (Transliteration.IsAscii(value))
        {
            return value;
        }

        var translatedValue = await TranslateToEnglishAsync(value, token);

        return translatedValue.Trim();
    }

    /// <summary>
    /// Example: " Love " and "love" count as unchanged.
    /// </summary>
    public static bool IsChanged(string translated, string original)
    {
        return !string.Equals(translated.Trim(), original.Trim(), StringComparison.OrdinalIgnoreCase);
    }
}
