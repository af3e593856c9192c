// Stand-in for the "Csv" package (no registry here serves it): the reading options that
// IxmeRen.Lib.Csv passes.
using System;
using System.Collections.Generic;

namespace Csv
{
    /// <summary>
    /// How <see cref="CsvReader"/> reads a text.
    /// </summary>
    public class CsvOptions
    {
        /// <summary>
        /// Decides, for each raw line and its zero-based line number, whether the line is left out.
        /// By default empty lines and lines that start with '#' are.
        /// </summary>
        public Func<ReadOnlyMemory<char>, int, bool> SkipRow { get; set; } =
            (row, _) => row.Span.IsEmpty || row.Span[0] == '#';

        /// <summary>
        /// Compares header names when a value is looked up by column name.
        /// </summary>
        public IEqualityComparer<string> Comparer { get; set; } = StringComparer.Ordinal;

        /// <summary>
        /// When set, looking up a column that the header or the line lacks gives "" instead of
        /// throwing.
        /// </summary>
        public bool ReturnEmptyForMissingColumn { get; set; }
    }
}
