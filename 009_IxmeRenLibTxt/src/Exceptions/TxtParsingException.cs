/*
 * The base failure for an unparsable text line; the parser puts the offending line into the
 * message.
 */
using System;

namespace IxmeRen.Lib.Txt.Exceptions;

public class TxtParsingException : Exception
{
    public TxtParsingException(string message, Exception inner) : base(message, inner)
    {
    }
}
