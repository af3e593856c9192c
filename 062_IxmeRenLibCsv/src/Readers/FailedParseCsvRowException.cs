/*
 * Exception for a header name or CSV row that could not be added to a table, keeping that text as
 * its message and wrapping the cause.
 */
using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Csv.Readers;

public class FailedParseCsvRowException : Exception
{
    public FailedParseCsvRowException(string row, long rowNumber, Exception innerException) : base(row, innerException)
    {
        RowNumber = rowNumber;
    }

    [SentryEventAdditionalInfo]
    public long RowNumber { get; }
}
