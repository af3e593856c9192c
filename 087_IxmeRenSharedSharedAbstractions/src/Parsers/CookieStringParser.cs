/*
 * Builds a Cookie from only the first ';'-separated part, split at the first '=', so "id=a=b;
 * Path=/" gives name "id" and value "a=b". Any failure, such as a missing '=' or empty input, is
 * rethrown wrapped with the input string.
 */
using System;
using System.Net;
using IxmeRen.Shared.SharedAbstractions.Exceptions;

namespace IxmeRen.Shared.SharedAbstractions.Parsers
{
    public static class CookieStringParser
    {
        public static Cookie ParseCookieString(string cookieString)
        {
            try
            {
                var splitByNameAndValue = cookieString
                    .Split(';', StringSplitOptions.RemoveEmptyEntries)[0]
                    .Split('=', 2, StringSplitOptions.None);

                return new Cookie(splitByNameAndValue[0].Trim(), splitByNameAndValue[1].Trim());
            }
            catch (Exception exception)
            {
                throw new FailedToParseCookieStringException(cookieString, exception);
            }
        }
    }
}
