/*
 * Runs the shared parse flow. ParseFile copies the stored lines, lets a subclass trim them in
 * PrepareDataFromFile, hands them to a CsvReader that returns a table of DataRow rows plus
 * per-line errors, then calls the subclass's ParseRow on each row. Subclasses choose the reader
 * through the second constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Csv.Exceptions;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Readers;

namespace IxmeRen.Lib.Csv.Parsers;

public abstract class ParserBase : IParser
{
    protected readonly CsvReader Reader;

    private IEnumerable<string> DataFromFile { get; }

    protected ParserBase(IEnumerable<string> dataFromFile)
        : this(dataFromFile, new CsvReader()) { }

    protected ParserBase(IEnumerable<string> dataFromFile, CsvReader reader)
    {
        DataFromFile = dataFromFile;
        Reader = reader;
    }

    public virtual (List<TrackModel> tracks, IList<Exception> failedLines) ParseFile()
    {
        var dataFromFileList = DataFromFile.ToList();
        var csvTracks = new List<TrackModel>();

        // Empty input throws instead of returning an empty result, and this check runs before
        // PrepareDataFromFile.
        if (dataFromFileList.Count == 0)
            throw new EmptyFileException("There is no data in file");

        var (rows, errors) = Reader.ParseCsv(PrepareDataFromFile(dataFromFileList));

        for (var index = 0; index < rows.Rows.Count; index++)
        {
            var row = rows.Rows[index];
            var track = ParseRow(row);
            // This is the zero-based position among the rows the reader returned. It is set after
            // ParseRow returns, so this value is the one kept.
            track.Index = index;
            csvTracks.Add(track);
        }

        // Reader errors are passed back unchanged, and exceptions from ParseRow are not caught
        // here.
        return (csvTracks, errors);
    }

    protected virtual List<string> PrepareDataFromFile(List<string> dataFromFile) => dataFromFile;

    protected abstract TrackModel ParseRow(DataRow row);

    protected bool TryGetIsExplicitValue(string[] columnNames, DataRow row)
    {
        // TryParse accepts "true" or "false" in any case; any other value leaves isExplicit false.
        bool.TryParse(row.SelectColumnName(columnNames), out var isExplicit);
        return isExplicit;
    }
}
