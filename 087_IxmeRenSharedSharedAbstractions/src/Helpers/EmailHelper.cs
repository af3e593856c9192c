using System;
using System.Text.RegularExpressions;

namespace IxmeRen.Shared.SharedAbstractions.Helpers
{
    public static class EmailHelper
    {
        // Regexes for email validation, and for extracting email from emailWithDescription
        private static readonly Regex
            _emailExctractionRule = new Regex(@"([a-zA-Z0-9._-]+@[a-zA-Z0-9._-]+\.[a-zA-Z0-9_-]+)"),
            _emailValidationRule = new Regex(@"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", RegexOptions.IgnoreCase);

        /// <returns>
        /// True if given email matches our validation regex.
        /// False otherwise
        /// </returns>
        public static bool EmailValidCheck(String email) => _emailValidationRule.IsMatch(email);

        /// <summary>
        /// Returns an empty string when no address is found.
        /// </summary>
        public static String ExtractEmail(String str) => _emailExctractionRule.Match(str).Groups[1].Value;
    }
}
