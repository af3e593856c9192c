using System;
using System.Text.RegularExpressions;
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Shared.SharedAbstractions.Helpers
{
    public static class TimeConverter
    {
        private static readonly Regex _durationPattern = new Regex("[0-9]{1,3}:[0-5][0-9]");

        /// <summary>
        /// Hours and days are dropped, not added into the minutes: 3725 s (1 h 2 min 5 s) prints
        /// "02:05".
        /// </summary>
        public static string GetTimeFromTS(TimeSpan time) =>
            $"{time.Minutes:D2}:{time.Seconds:D2}";

        public static string GetTimeFromMs(string milliseconds) =>
            GetTimeFromMs(ToDoubleOrDefault(milliseconds));

        public static string GetTimeFromMs(double milliseconds) =>
            GetTimeFromTS(TimeSpan.FromMilliseconds(milliseconds));

        public static string GetTimeFromS(string seconds) =>
            GetTimeFromS(ToDoubleOrDefault(seconds));

        public static string GetTimeFromS(double seconds) =>
            GetTimeFromTS(TimeSpan.FromSeconds(seconds));

        /// <summary>
        /// Whole seconds times 1000, so "03:25" gives 205000.
        /// </summary>
        public static int GetMsFromDuration(string duration) =>
            GetSFromDuration(duration) * 1000;

        public static int GetSFromDuration(string duration)
        {
            string[] splitted = duration.Split(':');
            // Text without a colon gives 0.
            if (splitted.Length < 2)
            {
                return 0;
            }

            int min = 0;
            int sec = 0;
            // For H:MM:SS the hour part is ignored, so "1:02:05" gives 125 s. Four or more parts
            // give 0, and non-numeric parts make int.Parse throw.
            switch (splitted.Length)
            {
                // MM:SS
                case 2:
                    min = int.Parse(splitted[0]);
                    sec = int.Parse(splitted[1]);
                    break;
                // HH::MM::SS
                case 3:
                    min = int.Parse(splitted[1]);
                    sec = int.Parse(splitted[2]);
                    break;
            }

            return min * 60 + sec;
        }

        /// <summary>
        /// Divides by 1000 and formats in the given culture: "1500" under the invariant culture
        /// gives "1.5". Unparsable input gives "0".
        /// </summary>
        public static string GetSFromMs(string milliSeconds, System.Globalization.CultureInfo cultureInfo) =>
            (ToDoubleOrDefault(milliSeconds, cultureInfo) / 1000d).ToString(cultureInfo);

        public static string GetMsFromS(string seconds, System.Globalization.CultureInfo cultureInfo) =>
            (ToDoubleOrDefault(seconds, cultureInfo) * 1000d).ToString(cultureInfo);

        /// <summary>
        /// Two parts come back unchanged, and three or four parts keep the second and third.
        /// Anything else, including text with no colon, gives an empty string; "1:02:05" gives
        /// "02:05".
        /// </summary>
        public static string RemoveHours(string duration)
        {
            string[] splitted = duration.Split(':');

            return splitted.Length switch
            {
                2 => duration,
                3 => $"{splitted[1]}:{splitted[2]}",
                4 => $"{splitted[1]}:{splitted[2]}",
                _ => string.Empty
            };
        }

        /// <summary>
        /// Returns empty unless the text contains 1–3 digits, a colon and seconds 00–59. The
        /// pattern is unanchored, so "x12:34y" passes unchanged. A one-digit minutes part gets a
        /// leading zero: "3:25" becomes "03:25".
        /// </summary>
        public static string AddZeroToBeginOrEmpty(string str)
        {
            if (str == null || !_durationPattern.IsMatch(str))
            {
                return string.Empty;
            }

            if (str.Split(':')[0].Length != 1)
            {
                return str;
            }

            return "0" + str;
        }

        // Langauge could be weird after TFS
        private static double ToDoubleOrDefault(string value, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                return double.Parse(value, cultureInfo);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Parses with CurrentUICulture and gives 0 when that parse fails.
        /// </summary>
        private static double ToDoubleOrDefault(string value)
        {
            double res = 0;
            try
            {
                res = ToDoubleOrDefault(value, System.Globalization.CultureInfo.CurrentUICulture);
            }
            catch (Exception ex)
            {
                if (ex is FormatException)
                {
                    res = ToDoubleOrDefault(value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            return res;
        }
    }
}
