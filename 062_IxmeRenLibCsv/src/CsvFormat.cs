/*
 * Describes one CSV layout: subclasses supply its columns, parser and writer, and IsMatches checks
 * the file's first line, trying comma, semicolon, pipe and tab in turn, and accepts the layout
 * once every required column is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv;

public abstract class CsvFormat
{
    private readonly char[] _separators = new[] {',', ';', '|', '\t'};
    public IEnumerable<string> DataFromFile { get; set; }

    public abstract IEnumerable<CsvColumn> Columns { get; }

    /// <summary>
    /// Each required column becomes a lowercased array of accepted names, and the header is
    /// lowercased too, so matching ignores case.
    /// </summary>
    public IEnumerable<string[]> RequiredColumns =>
        Columns.Where(x => x.IsRequired).Select(x => x.Name.Select(y => y.ToLowerInvariant()).ToArray());

    public abstract Interfaces.IParser Parser { get; }

    public abstract Interfaces.IWriter Writer { get; }


    public virtual bool IsMatches(IEnumerable<string> stringsFromFile)
    {
        var strings = stringsFromFile.ToList();
        if (strings == null || strings.Count == 0)
        {
            throw new ArgumentException("Empty file");
        }

        foreach (var delimiter in _separators)
        {
            if (MatchesWithDelimiter(strings, delimiter))
            {
                return true;
            }
        }

        return false;
    }

    private bool MatchesWithDelimiter(List<string> strings, char delimiter)
    {
        // Trims spaces around each header field so ' Title ' matches 'title'; with no required
        // columns All returns true on the first delimiter.
        strings[0] = string.Join(delimiter,
            strings[0].Split(delimiter).Select(p => p.Trim()));
        var arrayOfColumnNames = strings.First().ToLowerInvariant().Split(delimiter);
        return RequiredColumns.All(requiredColumn =>
            requiredColumn.Any(columnName => arrayOfColumnNames.Contains(columnName)));
    }
}
