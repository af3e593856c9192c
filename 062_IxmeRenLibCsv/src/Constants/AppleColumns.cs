/*
 * Keeps the header names for the four Apple columns, one array per column, which AppleFormat wraps
 * into its column list.
 */
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Constants;

public class AppleColumns
{
    public static readonly string[] CountryColumnNames = new[] {"Country"};
    public static readonly string[] TrackIdColumnNames = new[] {"Track Identifier"};
    public static readonly string[] MediaTypeColumnNames = new[] {"Media type"};
    public static readonly string[] TrackDescrColumnNames = new[] {"Track Description"};

    /// <summary>
    /// The same four arrays gathered in one jagged array, in declaration order.
    /// </summary>
    public static readonly string[][] AppleColumnsNames =
    {
        CountryColumnNames,
        TrackIdColumnNames,
        MediaTypeColumnNames,
        TrackDescrColumnNames
    };
}
