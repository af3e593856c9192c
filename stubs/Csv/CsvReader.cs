// Stand-in for the "Csv" package (no registry here serves it): reads a CSV text into records,
// with RFC 4180 quoting (quoted fields may hold separators, line breaks and doubled quotes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Csv
{
    public static class CsvReader
    {
        private static readonly char[] Separators = { ',', ';', '\t', '|' };

        /// <summary>
        /// The first line that SkipRow keeps is the header; each later kept line is one record. The
        /// separator is the one of ',', ';', tab and '|' that the header holds most often outside quotes.
        /// </summary>
        public static IEnumerable<ICsvLine> ReadFromText(string text, CsvOptions options = null)
        {
            options ??= new CsvOptions();
            string[] headers = null;
            Dictionary<string, int> headerIndexes = null;
            var separator = '\0';

            foreach (var (raw, index) in SplitRecords(text ?? string.Empty))
            {
                if (options.SkipRow != null && options.SkipRow(raw.AsMemory(), index))
                    continue;

                if (separator == '\0')
                    separator = DetectSeparator(raw);

                var values = SplitFields(raw, separator);

                if (headers == null)
                {
                    headers = values;
                    headerIndexes = new Dictionary<string, int>(options.Comparer ?? StringComparer.Ordinal);
                    for (var i = 0; i < headers.Length; i++)
                        headerIndexes.TryAdd(headers[i], i);
                    continue;
                }

                yield return new CsvLine(headers, headerIndexes, values, raw, options.ReturnEmptyForMissingColumn);
            }
        }

        private static char DetectSeparator(string headerLine)
        {
            var counts = new int[Separators.Length];
            var inQuotes = false;

            foreach (var c in headerLine)
            {
                if (c == '"')
                    inQuotes = !inQuotes;
                else if (!inQuotes && Array.IndexOf(Separators, c) is var i and >= 0)
                    counts[i]++;
            }

            var best = Array.IndexOf(counts, counts.Max());
            return counts[best] == 0 ? ',' : Separators[best];
        }

        /// <summary>
        /// Splits the text into records at line breaks outside quotes, with each record's line number.
        /// </summary>
        private static IEnumerable<(string raw, int index)> SplitRecords(string text)
        {
            var builder = new StringBuilder();
            var inQuotes = false;
            var line = 0;
            var recordLine = 0;

            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];

                if (c == '"')
                    inQuotes = !inQuotes;

                if (!inQuotes && (c == '\n' || c == '\r'))
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;

                    yield return (builder.ToString(), recordLine);
                    builder.Clear();
                    recordLine = ++line;
                    continue;
                }

                if (c == '\n')
                    line++;

                builder.Append(c);
            }

            if (builder.Length > 0)
                yield return (builder.ToString(), recordLine);
        }

        private static string[] SplitFields(string record, char separator)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            var inQuotes = false;

            for (var i = 0; i < record.Length; i++)
            {
                var c = record[i];

                if (inQuotes)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < record.Length && record[i + 1] == '"')
                        field.Append(record[++i]);
                    else
                        inQuotes = false;
                }
                else if (c == '"')
                    inQuotes = true;
                else if (c == separator)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                    field.Append(c);
            }

            fields.Add(field.ToString());
            return fields.ToArray();
        }

        private sealed class CsvLine : ICsvLine
        {
            private readonly Dictionary<string, int> _headerIndexes;
            private readonly bool _returnEmptyForMissingColumn;

            public CsvLine(string[] headers, Dictionary<string, int> headerIndexes, string[] values, string raw,
                bool returnEmptyForMissingColumn)
            {
                Headers = headers;
                _headerIndexes = headerIndexes;
                Values = values;
                Raw = raw;
                _returnEmptyForMissingColumn = returnEmptyForMissingColumn;
            }

            public string[] Headers { get; }
            public string[] Values { get; }
            public string Raw { get; }

            public string this[string name]
            {
                get
                {
                    if (_headerIndexes.TryGetValue(name, out var i) && i < Values.Length)
                        return Values[i];

                    if (_returnEmptyForMissingColumn)
                        return string.Empty;

                    throw new ArgumentOutOfRangeException(nameof(name), $"No column '{name}' in line '{Raw}'");
                }
            }
        }
    }
}
