/*
 * Compares header names ignoring case; a blank or whitespace name never equals anything.
 */
using System;
using System.Collections.Generic;

namespace IxmeRen.Lib.Csv.Helpers;

public class CsvHeadersComparer : IEqualityComparer<string>
{
    public bool Equals(string? x, string? y)
    {
        // Two nulls compare unequal, because IsNullOrWhiteSpace(null) is true.
        return string.Equals(x, y, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(x);
    }

    public int GetHashCode(string obj)
    {
        return obj.GetHashCode(StringComparison.OrdinalIgnoreCase);
    }
}
