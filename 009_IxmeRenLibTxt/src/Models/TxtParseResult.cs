/*
 * Holds the parsed items together with the failures collected per line instead of stopping the
 * whole file.
 */
using System.Collections.Generic;
using IxmeRen.Lib.Txt.Exceptions;

namespace IxmeRen.Lib.Txt.Models;

public class TxtParseResult<T>
{
    public T Result { get; set; }
    public List<TxtParsingException> FailedToParse { get; set; } = new();
}
