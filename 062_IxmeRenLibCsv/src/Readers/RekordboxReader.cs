/*
 * Extends the base CSV options so that empty rows are skipped, keeping the inherited settings.
 */
using System;
using Csv;
using IxmeRen.Lib.Csv.Helpers;

namespace IxmeRen.Lib.Csv.Readers;

public class RekordboxReader : CsvReader
{
    protected override CsvOptions BuildCsvOptions()
    {
        var csvOptions = base.BuildCsvOptions();

        csvOptions.SkipRow = (row, _) => row.Span.IsEmpty;

        return csvOptions;
    }
}
