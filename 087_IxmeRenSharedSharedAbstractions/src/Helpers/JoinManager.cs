/*
 * Splits artist and genre strings on fixed separator tokens and joins lists back with one standard
 * separator. Each split piece is trimmed, and joining skips blank entries. Null or empty input
 * gives an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Shared.SharedAbstractions.Helpers
{
    public static class JoinManager
    {
        /// <summary>
        /// Tokens are matched as case-sensitive substrings, which is why both cases of "feat." and
        /// "ft." are listed; "A feat. B &amp; C" splits into A, B and C.
        /// </summary>
        private static readonly string[] _artistSeparators = {",", "&", "feat.", "Feat.", "ft.", "Ft.", "+"};
        private static readonly string[] _genreSeparators = {",", "&", "+"};

        public static string[] SplitGenres(string genres)
        {
            if (string.IsNullOrEmpty(genres))
            {
                return Array.Empty<string>();
            }

            return genres
                .Split(_genreSeparators, StringSplitOptions.RemoveEmptyEntries)
                .Select(a => a.Trim())
                .ToArray();
        }

        public static string[] SplitArtists(string artists)
        {
            if (string.IsNullOrEmpty(artists))
            {
                return Array.Empty<string>();
            }

            return artists
                .Split(_artistSeparators, StringSplitOptions.RemoveEmptyEntries)
                .Select(a => a.Trim())
                .ToArray();
        }

        public static string JoinGenres(IEnumerable<string> list)
            => list == null ? string.Empty : string.Join(", ", list.Where(x => !string.IsNullOrWhiteSpace(x)));

        public static string JoinArtists(IEnumerable<string> list)
            => list == null ? string.Empty : string.Join(" & ", list.Where(x => !string.IsNullOrWhiteSpace(x)));
    }
}
