/*
 * Turns raw lines into a DataTable of string columns with the Csv library: lines are joined into
 * one text and parsed with options a subclass may override. Header names become columns and each
 * parsed line becomes a row, and failures are collected and returned instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Csv;
using IxmeRen.Lib.Csv.Exceptions;
using IxmeRen.Lib.Csv.Helpers;

namespace IxmeRen.Lib.Csv.Readers;

public class CsvReader
{
    /// <summary>
    /// A header plus at least one data line.
    /// </summary>
    private const int MinRows = 2;

    protected virtual CsvOptions BuildCsvOptions()
    {
        return new CsvOptions {
            ReturnEmptyForMissingColumn = true,
            Comparer = new CsvHeadersComparer(),
        };
    }

    public (DataTable dataTable, IList<Exception> errors) ParseCsv(List<string> listOfStrings)
    {
        if (listOfStrings == null || listOfStrings.Count < MinRows)
        {
            throw new EmptyFileException("There is no data in file");
        }

        var builder = new StringBuilder();
        var data = new DataTable();

        foreach (var line in listOfStrings)
        {
            builder.AppendLine(line);
        }

        var options = BuildCsvOptions();

        var lines = global::Csv.CsvReader.ReadFromText(builder.ToString(), options).ToList();

        var errors = new List<Exception>();

        foreach (var name in lines.First().Headers)
        {
            try
            {
                data.Columns.Add(name, typeof(string));
            } catch (Exception e)
            {
                // A name the DataTable rejects, such as a repeat, is recorded with row number 0
                // and that column is left out.
                errors.Add(new FailedParseCsvRowException(name, 0, e));
            }
        }

        foreach (var line in lines)
        {
            try
            {
                data.Rows.Add(line.Values);
            } catch (Exception e)
            {
                // The row number is the line's position among the parsed data lines, counting from
                // 0.
                errors.Add(new FailedParseCsvRowException(line.Raw, lines.IndexOf(line), e));
            }
        }

        return (data, errors);
    }
}
