/*
 * Raised when no supported format matches a file, carrying the file path and the file's first
 * line.
 */
using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Csv.Exceptions;

public class FormatNotSupportedException : Exception
{
    [SentryAttachmentFilePathAttribute]
    public string PathToFile { get; set; }
    /// <summary>
    /// The factories pass the first line of the file here.
    /// </summary>
    public string? Header { get; set; }
    
    public FormatNotSupportedException(string message, string? header, string pathToFile)
        : base(message)
    {
        Header = header;
        PathToFile = pathToFile;
    }
}
