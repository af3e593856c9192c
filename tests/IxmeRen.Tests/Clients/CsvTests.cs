/*
 * Tests the CSV parser and writer factories on temporary files, each deleted in a finally block
 * whether or not the assertions pass.
 */
using System.Text;
using IxmeRen.Lib.Csv;
using IxmeRen.Lib.Csv.Factories;
using IxmeRen.Lib.Csv.Formats;
using IxmeRen.Lib.Csv.Parsers;
using IxmeRen.Lib.Csv.Writers;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class CsvTests
{
    [Fact]
    public async Task ParseFile_ReadsQuotedFieldsAndReportsTheBadLine()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        await File.WriteAllLinesAsync(path, new[]
        {
            "Title,Artist,Album",
            "\"Hello, World\",A,X",
            "Two,B,Y,too,many",
            "\"Say \"\"hi\"\"\",C,Z",
        });

        try
        {
            var parser = await new ParserFactory(new IxmeRenFormat()).GetParser(path, Encoding.UTF8);
            var (tracks, failedLines) = parser.ParseFile();

            // The test expects a comma inside a quoted field to become a space, so "Hello, World"
            // reads as "Hello  World", and doubled quotes to become one.
            Assert.Equal(new[] { "Hello  World", "Say \"hi\"" }, tracks.Select(t => t.Title));
            Assert.Equal(new[] { "A", "C" }, tracks.Select(t => t.Artist));
            // Indexes count only parsed rows: neither the header nor the five-field line is
            // counted, so the "Say hi" row is 1, not 2.
            Assert.Equal(new[] { 0, 1 }, tracks.Select(t => t.Index));
            Assert.Contains("Two,B,Y,too,many", Assert.Single(failedLines).Message);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public async Task Factories_PickTheDetailedWriterForAnIsrcHeader_AndTryTheFormatsPastShazamOnAHeaderOnlyFile()
    {
        var detailed = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        var rekordbox = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        await File.WriteAllTextAsync(detailed, "Title,Artist,ISRC\nOne,A,GBUM71029604\n");
        await File.WriteAllTextAsync(rekordbox, "#\tTrack Title\tArtist\tAlbum\tTime\n");

        try
        {
            Assert.IsType<IxmeRenDetailWriter>(await new WriterFactory().GetWriter(detailed, Encoding.UTF8));
            // The header-only tab-separated file isn't taken as Shazam, listed first, so the
            // factory goes on to the Rekordbox format.
            Assert.IsType<RekordboxParser>(await new ParserFactory(new CsvFormat[] { new ShazamFormat(), new RekordboxFormat() })
                .GetParser(rekordbox, Encoding.UTF8));
        }
        finally
        {
            File.Delete(detailed);
            File.Delete(rekordbox);
        }
    }
}
