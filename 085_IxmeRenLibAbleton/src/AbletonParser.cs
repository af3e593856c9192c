/*
 * Reads a gzip-compressed Ableton set file, decompresses it into an XML document and builds a
 * playlist from it. ParsePlaylist loads the document with GetData, asks the factory for the first
 * parser that accepts the document, and then runs that parser's ParseTracks. If no parser accepts
 * the document, the factory throws and no playlist is built.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using IxmeRen.Lib.Ableton.Factories;
using IxmeRen.Lib.Ableton.Models;

namespace IxmeRen.Lib.Ableton;

public static class AbletonParser
{
    public static AbletonPlaylist ParsePlaylist(string path, Encoding encoding, AbletonSettings? additionalSettings)
    {
        var document = GetData(path, encoding);
        // The title is the file name without its folder or extension, so "sets/Night.als" gives
        // "Night".
        var title = Path.GetFileNameWithoutExtension(path);
        var trackParserFactory = new TrackParserFactory();
        var trackParser = trackParserFactory.GetSupportedParser(document, additionalSettings);
        var tracks = trackParser.ParseTracks();

        var playlist = new AbletonPlaylist
        {
            Path = path,
            Title = title,
            Tracks = tracks
        };

        return playlist;
    }

    private static XmlDocument GetData(string path, Encoding encoding)
    {
        // The file's own bytes are decompressed, whatever encoding is given.
        using var memoryStream = new MemoryStream(File.ReadAllBytes(path));
        using var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
        using var outputStream = new MemoryStream();

        gZipStream.CopyTo(outputStream);

        var bytes = outputStream.ToArray();

        var xmlText = Encoding.UTF8.GetString(bytes);

        var xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(xmlText);

        return xmlDocument;
    }
}
