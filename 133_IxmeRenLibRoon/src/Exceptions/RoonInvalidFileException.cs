/*
 * Marks a spreadsheet that has no sheet or no data rows.
 */
using System;

namespace IxmeRen.Lib.Roon.Exceptions
{
    public class RoonInvalidFileException : Exception
    {
        public RoonInvalidFileException(string message) : base(message)
        { }
    }
}
