/*
 * Picks the playlist parser for a file from the extension of its path and creates a new parser on
 * every call.
 */
using System.IO;
using IxmeRen.Lib.VirtualDjFile.Interfaces;
using IxmeRen.Lib.VirtualDjFile.Parsers;

namespace IxmeRen.Lib.VirtualDjFile.Factories;

public class VirtualDjParserFactory : IVirtualDjParserFactory
{
    public IVirtualDjFileParser GetParser(string path)
    {
        // The match is exact and case-sensitive, so "list.TXT" or a path with no extension throws
        // the ArgumentException.
        var ext = Path.GetExtension(path);
        return ext switch
        {
            ".txt" => new VirtualDjTxtParser(),
            ".csv" => new VirtualDjCsvParser(),
            ".html" => new VirtualDjHtmlParser(),
            ".m3u" => new VirtualDjM3UParser(),
            ".vdjfolder" => new VirtualDjFolderParser(),
            _ => throw new ArgumentException($"Unsupported file extension: {ext}", "extension")
        };
    }
}
