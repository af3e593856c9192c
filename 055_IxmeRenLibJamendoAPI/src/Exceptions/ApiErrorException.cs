/*
 * Carries an API error message as an exception internal to this assembly.
 */
using System;

namespace IxmeRen.Lib.JamendoAPI.Exceptions
{
    internal class ApiErrorException : Exception
    {
        public ApiErrorException(String message) : base(message)
        {
        }
    }
}
