/*
 * Finds a brace-delimited JSON object inside free text and returns it if Newtonsoft.Json can parse
 * it. Each regex candidate is cut to its balanced braces by ExtractJsonFromText, and the first one
 * that deserializes wins. Parse failures are swallowed so the next candidate is tried.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace IxmeRen.Shared.Json.Validation
{
    public static class JsonValidator
    {
        /// <summary>
        /// The greedy pattern makes a match run from the first opening brace to the last closing
        /// brace in the text.
        /// </summary>
        private static readonly Regex JsonRegex = new(@"\{[\s\S]*\}");

        public static bool TryValidateSingle(string text, out string result)
        {
            result = string.Empty;

            var candidates = JsonRegex.Matches(text)
                .Where(x => x.Success)
                .Select(x => x.Value);

            foreach (var candidate in candidates)
            {
                try
                {
                    var jsonText = ExtractJsonFromText(candidate);

                    JsonConvert.DeserializeObject(jsonText);

                    result = jsonText;

                    return true;
                }
                catch
                {
                    // ignored
                }
            }

            return false;
        }

        private static string ExtractJsonFromText(string source)
        {
            var sb = new StringBuilder();

            var openBrackets = 0;

            // Copies characters until the brace count first returns to zero. In the match {"a":{}}
            // y {} the count goes 1, 2, 1, 0, so the result is {"a":{}}. Braces preceded by a
            // backslash are not counted.
            for (var i = 0; i < source.Length; i++)
            {
                var currentChar = source[i];

                var prevChar = i > 0
                    ? source[i - 1]
                    : '\0';

                sb.Append(currentChar);

                if (currentChar == '{' && prevChar != '\\')
                {
                    openBrackets++;
                }
                else if (currentChar == '}' && prevChar != '\\')
                {
                    openBrackets--;
                }

                if (openBrackets == 0)
                {
                    break;
                }
            }

            return sb.ToString();
        }
    }
}
