/*
 * Exception subclass that only passes its message to the base Exception constructor.
 */
using System;

namespace IxmeRen.Lib.Json.Exceptions
{
    public class FormatNotSupportedException : Exception
    { 
        public FormatNotSupportedException(string message) : base(message)
        {

        }
    }
}
