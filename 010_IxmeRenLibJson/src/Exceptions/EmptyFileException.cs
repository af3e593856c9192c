/*
 * Exception subclass that only passes its message to the base Exception constructor.
 */
using System;

namespace IxmeRen.Lib.Json.Exceptions
{
    public class EmptyFileException : Exception
    {
        public EmptyFileException(string message) : base(message)
        {

        }
    }
}
