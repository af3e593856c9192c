/*
 * Thrown by the factories and ParserBase when the file data holds no lines.
 */
using System;

namespace IxmeRen.Lib.Csv.Exceptions;

public class EmptyFileException : Exception
{
    public EmptyFileException(string message)
        : base(message)
    {
    }
}
