/*
 * Scores how alike two durations are, from 1 for identical input down to 0 when only one side is
 * blank or the input can't be parsed. A shared three-way check handles blank or identical strings
 * first.
 */
using System;

namespace IxmeRen.Shared.SearchEngine.StringProcessing
{
    public class StringSimilarity
    {
        public static decimal CalculateDurationValue(string first, string second)
        {
            var equals = StringsEqualityCheck(first, second);
            if (equals != null)
            {
                return equals.Value ? 1.0m : 0.0m;
            }

            // Add hours to timespan if empty
            first = "00:" + first;
            second = "00:" + second;
            // With the prefix, "3:25" parses as 3 minutes 25 seconds. Compared with "3:29", the
            // gap is 4 seconds, which gives 0.75.
            if (TimeSpan.TryParse(first, out var firstSpan) && TimeSpan.TryParse(second, out var secondSpan))
            {
                var duration = Math.Abs(firstSpan.TotalSeconds - secondSpan.TotalSeconds);
                if (duration == 0)
                {
                    return 1.0m;
                }

                if (duration <= 2)
                {
                    return 0.95m;
                }

                if (duration <= 5)
                {
                    return 0.75m;
                }

                if (duration <= 10)
                {
                    return 0.5m;
                }

                return 0.1m;
            }

            return 0.0m;
        }

        /// <summary>
        /// Returns true when both strings are blank or ordinally equal, false when only one is
        /// blank, and null when the strings still need a closer comparison.
        /// </summary>
        public static bool? StringsEqualityCheck(string firstSentence, string secondSentence)
        {
            var first = string.IsNullOrWhiteSpace(firstSentence);
            var second = string.IsNullOrWhiteSpace(secondSentence);
            if (first && second)
            {
                return true;
            }

            if (first || second)
            {
                return false;
            }

            if (firstSentence.Equals(secondSentence))
            {
                return true;
            }

            return null;
        }
    }
}
