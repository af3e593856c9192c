/*
 * Puts text into a comparable form: it lowercases the text, folds look-alike characters to a base
 * letter, removes artist separators and punctuation, and collapses whitespace to single spaces.
 * The Sentence constructor relies on the single-string Normalize. The pair overloads transliterate
 * both sides only when one side is ASCII and the other isn't, so text in different scripts can
 * still be compared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace IxmeRen.Shared.SearchEngine.StringProcessing
{
    public static class StringNormalization
    {
        /// <summary>
        /// Each key replaces every character in its array; for example, '$' becomes 's' and 'ü'
        /// becomes 'u'.
        /// </summary>
        private static readonly Dictionary<char, char[]> SimilarCharPairs = new Dictionary<char, char[]>
            {
                {'i', new[] {'!', }},
                {'s', new[] {'$', }},
                {'u', new[] {'Ú', 'ú', 'Ù', 'ù', 'Ŭ', 'ŭ', 'Û', 'û', 'Ǔ', 'ǔ', 'Ů', 'ů', 'Ü', 'ü', 'Ǘ', 'ǘ', 'Ǜ', 'ǜ', 'Ǚ', 'ǚ', 'Ǖ', 'ǖ', 'Ű', 'ű', 'Ũ', 'ũ', 'Ṹ', 'ṹ', 'Ų', 'ų', 'Ū', 'ū', 'Ṻ', 'ṻ', 'Ủ', 'ủ', 'Ȕ', 'ȕ', 'Ȗ', 'ȗ', 'Ư', 'ư', 'Ứ', 'ứ', 'Ừ', 'ừ', 'Ữ', 'ữ', 'Ử', 'ử', 'Ự', 'ự', 'Ụ', 'ụ', 'Ṳ', 'ṳ', 'Ṷ', 'ṷ', 'Ṵ', 'ṵ', 'Ʉ', 'ʉ', 'ᵾ', 'ᶙ', 'ᴜ', 'Ｕ', 'ｕ', 'Ꜷ', 'ꜷ', 'Ȣ', 'ȣ', 'ᵫ',}},
                {'y', new[] {'Ý', 'ý', 'Ỳ', 'ỳ', 'Ŷ', 'ŷ', 'ẙ', 'Ÿ', 'ÿ', 'Ỹ', 'ỹ', 'Ẏ', 'ẏ', 'Ȳ', 'ȳ', 'Ỷ', 'ỷ', 'Ỵ', 'ỵ', 'Ɏ', 'ɏ', 'Ƴ', 'ƴ', 'ʏ', 'Ｙ', 'ｙ', 'Ꝡ', 'ꝡ',}},
            };

        private static readonly string[] ArtistSeparators = new[] { "feat.", "ft." };

        public static string Normalize(string sentence)
        {
            if (string.IsNullOrEmpty(sentence))
            {
                return string.Empty;
            }

            var sentenceBuilder = new StringBuilder(sentence.ToLowerInvariant());
            foreach (var pair in SimilarCharPairs)
            {
                foreach (var value in pair.Value)
                {
                    sentenceBuilder.Replace(value, pair.Key);
                }
            }

            return DeleteNotLettersAndNotNumbersInString(sentenceBuilder.ToString());
        }

        private static string DeleteNotLettersAndNotNumbersInString(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Separators are removed before dots are stripped, because otherwise "feat." would
                // lose its dot and no longer match. For example, "song (feat. x)" becomes "song (
                // x)", and the regex steps then turn it into "song x".
                foreach (var separator in ArtistSeparators)
                {
                    text = text.Replace(separator, string.Empty);
                }

                text = Regex.Replace(text, "['.]+", string.Empty);
                text = Regex.Replace(text, @"[\W]+", " ");
                return Regex.Replace(text.Trim(), "[ ]{2,}", " ");
            }

            return text;
        }

        public static (Sentence, Sentence) Normalize(this Sentence first, Sentence second)
        {
            // Transliteration runs only when exactly one side is ASCII, and the Sentence
            // constructor normalizes the results again.
            if (first.ToString().IsAscii() != second.ToString().IsAscii())
            {
                return (first.ToString().Transliterate().ToSentence(), second.ToString().Transliterate().ToSentence());
            }

            return (first, second);
        }

        public static (Sentence, Sentence) Normalize(string first, string second)
        {
            return Normalize(first.ToSentence(), second.ToSentence());
        }

        public static (IEnumerable<string>, IEnumerable<string>) Normalize(IEnumerable<string> first, IEnumerable<string> second)
        {
            // Select is lazy, so these projections run again each time the sequences are
            // enumerated, and a null sequence stays null.
            first = first?.Select(x => Normalize(x));
            second = second?.Select(x => Normalize(x));

            // If one sequence is null, its null result differs from the other's true or false, so
            // the non-null side is transliterated.
            if (first?.All(x => x.IsAscii()) != second?.All(x => x.IsAscii()))
            {
                first = first?.Select(x => Normalize(x.Transliterate()));
                second = second?.Select(x => Normalize(x.Transliterate()));
            }

            return (first, second);
        }
    }
}
