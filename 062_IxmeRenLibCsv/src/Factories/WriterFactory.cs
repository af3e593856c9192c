/*
 * Follows the same read, match and store flow as ParserFactory, but over a fixed list of formats,
 * and returns the matched format's writer.
 */
using IxmeRen.Lib.Csv.Exceptions;
using IxmeRen.Lib.Csv.Formats;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Readers;

namespace IxmeRen.Lib.Csv.Factories;
public class WriterFactory : IWriterFactory
{
    /// <summary>
    /// The order matters: the detailed IxmeRen format is tried before the basic one, because a
    /// detailed file also carries the basic columns. DjayProFormat and JioSaavnFormat are not in
    /// this list, so files in those layouts end in FormatNotSupportedException here.
    /// </summary>
    private readonly IEnumerable<CsvFormat> _supportedFormats = new List<CsvFormat>
    {
        new IxmeRenDetailFormat(),
        new IxmeRenFormat(),
        new AppleFormat(),
        new ShazamFormat(),
        new RekordboxFormat()
    };

    public async Task<IWriter> GetWriter(string pathToFile, Encoding encoding)
    {
        if (string.IsNullOrEmpty(pathToFile))
            throw new ArgumentNullException(nameof(pathToFile));
        
        var data = await FileReader.ReadFile(pathToFile, encoding);
        
        var stringsFromFile = data.ToList();

        if (stringsFromFile == null || stringsFromFile.Count == 0)
            throw new EmptyFileException("The file is empty");

        var format = _supportedFormats.FirstOrDefault(x => x.IsMatches(stringsFromFile));
        
        if (format == null)
            throw new FormatNotSupportedException($"Unknown format from file: {pathToFile}", stringsFromFile.First(), pathToFile);
        
        // This is set before Writer is read, so the writer is built over this file's lines.
        format.DataFromFile = stringsFromFile;
        
        return format.Writer;
    }
}
