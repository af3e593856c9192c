/*
 * Reads a file's lines asynchronously in the given encoding, passing RemoveEmptyEntries on to
 * DataReadWriter.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Abstractions;

namespace IxmeRen.Lib.Csv.Readers;

public class FileReader
{
    public static Task<IEnumerable<string>> ReadFile(string pathToFile, System.Text.Encoding encoding)
    {
        return DataReadWriter.ReadAllLinesAsync(pathToFile, encoding, StringSplitOptions.RemoveEmptyEntries);
    }
}
