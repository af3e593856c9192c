/*
 * Reads a whole file, picks the first configured CsvFormat whose IsMatches accepts its lines,
 * stores those lines on that format and returns that format's parser. The order of the supplied
 * formats settles ties, since FirstOrDefault stops at the first match. Format instances are reused
 * across calls, so each call overwrites DataFromFile on the matched one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Lib.Csv.Exceptions;
using IxmeRen.Lib.Csv.Formats;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Readers;

namespace IxmeRen.Lib.Csv.Factories;

public class ParserFactory : IParserFactory
{
    public IEnumerable<CsvFormat> SupportedFormats;
    public ParserFactory(IEnumerable<CsvFormat> formats)
    {
        SupportedFormats = formats;
    }
    public ParserFactory(CsvFormat format) : this(new[] {format}) {}
    
    public async Task<IParser> GetParser(string pathToFile, Encoding encoding)
    {
        // An empty path also throws ArgumentNullException.
        if (string.IsNullOrEmpty(pathToFile))
            throw new ArgumentNullException(nameof(pathToFile));
        var data = await FileReader.ReadFile(pathToFile, encoding);
        
        var stringsFromFile = data.ToList();

        if (stringsFromFile == null || stringsFromFile.Count == 0)
            throw new EmptyFileException("The file is empty");

        var format = SupportedFormats.FirstOrDefault(x => x.IsMatches(stringsFromFile));
        
        if (format == null)
            throw new FormatNotSupportedException($"Unknown format from file: {pathToFile}", stringsFromFile.First(), pathToFile);
        
        // This must come before reading Parser, because the shown formats build a new parser from
        // DataFromFile on each read.
        format.DataFromFile = stringsFromFile;
        
        return format.Parser;
    }
}
