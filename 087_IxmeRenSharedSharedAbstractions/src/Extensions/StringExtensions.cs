/*
 * Extension helpers for strings: null-aware checks, line splitting, character filtering, substring
 * search and replace, Base64 conversion, and URL and query-string handling. The URL methods parse
 * with System.Uri and HttpUtility and pass query edits to UriExtensions, and SplitQuery builds on
 * SubstringUntil and SubstringAfter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// char.IsControl does not match these, so RemoveUnprintableCharacters checks them
        /// separately.
        /// </summary>
        private static readonly char[] AdditionalUnprintableCharacters = {'\u00A0'}; // non-breaking space (&nbsp;)

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// A null text gives false; the comparison ignores case under the invariant culture.
        /// </summary>
        public static bool StartsWithIgnoreCase(this string text, string startsWith)
            => text != null && text.StartsWith(startsWith, StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// Lazy: nothing is read until enumeration, and a null or empty input yields no lines.
        /// </summary>
        public static IEnumerable<string> SplitToLines(this string input)
        {
            if (input == null)
            {
                yield break;
            }

            // ReadLine splits on \n, \r and \r\n and drops the terminators, so a\r\nb\n yields a
            // and b with no trailing empty line.
            using var reader = new StringReader(input);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                yield return line;
            }
        }

        /// <summary>
        /// Ordinal search that removes only the first match, e.g. a-b-c without - gives ab-c; no
        /// match returns the input unchanged.
        /// </summary>
        public static string RemoveFirstInstanceOfString(this string value, string removeString)
        {
            var i = value.IndexOf(removeString, StringComparison.Ordinal);

            return i < 0 ? value : value.Remove(i, removeString.Length);
        }

        /// <summary>
        /// Keeps only letters, digits and whitespace, so Rock &amp; Roll! becomes Rock  Roll with
        /// both spaces kept.
        /// </summary>
        public static string RemoveSpecialCharacters(this string value)
        {
            return new string(value.Where(c => char.IsLetterOrDigit(c) || char.IsWhiteSpace(c)).ToArray());
        }

        public static string RemoveUnprintableCharacters(this string value)
        {
            return RemoveUnprintableCharacters(value, string.Empty);
        }

        /// <summary>
        /// Every control character, tabs and line breaks included, and every non-breaking space is
        /// replaced by replacement; a\tb\t with ? gives a?b?.
        /// </summary>
        public static string RemoveUnprintableCharacters(this string value, string replacement)
        {
            var cleanValue = new StringBuilder(value);
            // Distinct keeps one entry per character, since one StringBuilder.Replace call already
            // replaces all its occurrences.
            foreach (var character in value.Where(x =>
                char.IsControl(x) || AdditionalUnprintableCharacters.Contains(x)).Distinct())
            {
                cleanValue.Replace(character.ToString(), replacement);
            }

            return cleanValue.ToString();
        }

        /// <summary>
        /// new Uri throws UriFormatException on a string it cannot parse as an absolute URI; the
        /// parameter is added or overwritten by UriExtensions.SetParameter.
        /// </summary>
        public static string SetUrlParameter(this string url, string paramName, string value)
        {
            var uri = new Uri(url);
            var updatedUri = uri.SetParameter(paramName, value);
            return updatedUri.ToString();
        }

        /// <summary>
        /// Returns false with value null when the parameter is absent; a present but empty one such
        /// as ?a= gives true with an empty string.
        /// </summary>
        public static bool TryGetUrlParameter(this string url, string paramName,
            out string value)
        {
            var uri = new Uri(url);
            var query = HttpUtility.ParseQueryString(uri.Query);
            value = query.Get(paramName);
            return value != null;
        }

        /// <summary>
        /// Relative paths are resolved against the current directory, then compared ordinally, so
        /// case differences count.
        /// </summary>
        public static bool PathEquals(this string path, string other)
        {
            return Path.GetFullPath(path).Equals(Path.GetFullPath(other));
        }

        public static string RemoveWhiteSpaces(this string str)
        {
            return new string(str.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }
        
        /// <summary>
        ///     https://stackoverflow.com/questions/7909068/net-base64-encoding-and-decoding
        /// </summary>
        public static string Base64Encode(this string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        ///     https://stackoverflow.com/questions/7909068/net-base64-encoding-and-decoding
        /// </summary>
        public static string Base64Decode(this string str)
        {
            // Throws FormatException when the input is not valid Base64.
            var base64EncodedBytes = Convert.FromBase64String(str);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
        

        public static Uri ToUri(this string url)
        {
            return new Uri(url);
        }

        /// <summary>
        ///     https://stackoverflow.com/questions/659887/url-decoding-in-c-sharp
        /// </summary>
        public static IReadOnlyDictionary<string, string> SplitQuery(string query)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Each pair is URL-decoded before the split at its first '=', so an encoded '=' in a
            // key splits there too. Example: a=1&A=2&x gives a mapped to 2, since keys ignore case
            // and a later pair wins, and x mapped to an empty string; blank keys are dropped.
            foreach (var pair in query.Split("&"))
            {
                var kvp = WebUtility.UrlDecode(pair);
                var key = kvp.SubstringUntil("=");
                var value = kvp.SubstringAfter("=");
                if (!string.IsNullOrWhiteSpace(key))
                {
                    result[key] = value;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the text after the first match, or an empty string when sub is absent; k=v=w
        /// after = gives v=w.
        /// </summary>
        public static string SubstringAfter(this string s, string sub,
            StringComparison comparison = StringComparison.Ordinal)
        {
            var idx = s.IndexOf(sub, comparison);
            return idx >= 0 ? s.Substring(idx + sub.Length, s.Length - idx - sub.Length) : string.Empty;
        }

        /// <summary>
        /// Returns the text before the first match, or the whole string when sub is absent.
        /// </summary>
        public static string SubstringUntil(this string s, string sub,
            StringComparison comparison = StringComparison.Ordinal)
        {
            var idx = s.IndexOf(sub, comparison);
            return idx >= 0 ? s.Substring(0, idx) : s;
        }

        /// <summary>
        /// Drops every backslash, then trims double quotes from both ends, so the text "a\"b" with
        /// its quotes becomes a"b.
        /// </summary>
        public static string UnescapeJson(this string str)
        {
            return str.Replace("\\", string.Empty).Trim('"');
        }

        /// <summary>
        /// Percent-encodes everything outside the unreserved set, so a space becomes %20 and '/'
        /// becomes %2F.
        /// </summary>
        public static string EscapeUriString(this string str)
        {
            return Uri.EscapeDataString(str);
        }

        public static string ReplaceFirstOccurrence(this string str, string oldValue, string newValue)
        {
            return ReplaceFirstOccurrences(str, oldValue, newValue, 1);
        }

        /// <summary>
        /// oldValue is escaped to match literally, but newValue is still read as a regex
        /// replacement pattern, where '$' sequences are substitutions. Example: a.a.a with . to -
        /// and a count of 2 gives a-a-a; a count of -1 replaces every match.
        /// </summary>
        public static string ReplaceFirstOccurrences(this string str, string oldValue, string newValue,
            int occurrencesToReplace)
        {
            var regex = new Regex(Regex.Escape(oldValue));
            return regex.Replace(str, newValue, occurrencesToReplace);
        }

        /// <summary>
        /// Reads a value from text like sid=1; theme=dark: pairs split on ';' and '=', keys are
        /// trimmed before the predicate sees them, and the first match's trimmed value wins. Pairs
        /// with no '=' or with more than one are skipped, and null means no match.
        /// </summary>
        public static string GetValueByKeyPredicate(this string input, Func<string, bool> predicate)
        {
            foreach (var pair in input.Split(';'))
            {
                var pairSplit = pair.Split('=');
                if (pairSplit.Length == 2 && predicate(pairSplit[0].Trim()))
                {
                    return pairSplit[1].Trim();
                }
            }

            return null;
        }
    }
}
