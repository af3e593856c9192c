/*
 * Turns past transfers into text lines and writes them as a minimal one-font PDF. Lines flattens
 * each entry into a header, its numbered tracks and a blank line; WritePdf cuts those lines into
 * pages, builds the numbered PDF objects, then writes them with a cross-reference table of their
 * byte offsets. Every string goes through Latin1, so offsets and lengths count one byte per
 * character.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The tracks of past transfers as a PDF file, which the printers of 110 print: a page of lines each, in
/// Helvetica (characters outside Latin-1 print as "?").
/// </summary>
public static class ResultPrint
{
    private const int LinesPerPage = 50;

    public static IReadOnlyList<string> Lines(IEnumerable<ResultHistoryEntry> entries)
    {
        var lines = new List<string>();
        foreach (var entry in entries)
        {
            lines.Add($"{entry.Name} ({entry.Source} -> {entry.Destination})");
            var number = 0;
            // Numbering runs through found, not found, failed and ignored in that order, and
            // starts again at 1 for each entry.
            foreach (var track in entry.Found.Concat(entry.NotFound).Concat(entry.Failed).Concat(entry.Ignored))
            {
                lines.Add($"  {++number}. {track.Title} - {track.Artist}" + (string.IsNullOrEmpty(track.Album) ? string.Empty : $" ({track.Album})"));
            }

            lines.Add(string.Empty);
        }

        return lines;
    }

    public static void WritePdf(string path, IReadOnlyList<string> lines)
    {
        // Grouping by index / 50 turns 120 lines into pages of 50, 50 and 20; with no lines,
        // DefaultIfEmpty still gives one empty page.
        var pages = lines.Select((line, index) => (line, index)).GroupBy(x => x.index / LinesPerPage)
            .Select(page => page.Select(x => x.line).ToList()).DefaultIfEmpty(new List<string>()).ToList();
        // Objects 1 to 3 are fixed; page i then gets object 4 + 2i and its content 5 + 2i, so
        // three pages list Kids 4, 6 and 8.
        var objects = new List<string>
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            $"<< /Type /Pages /Kids [{string.Join(" ", pages.Select((_, i) => $"{4 + i * 2} 0 R"))}] /Count {pages.Count} >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
        };
        foreach (var page in pages)
        {
            var content = new StringBuilder("BT /F1 11 Tf 14 TL 50 800 Td\n");
            foreach (var line in page)
            {
                content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
            }

            content.Append("ET");
            // Before this Add the list holds 3 + 2i objects, so Count + 2 is the content's number.
            objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count + 2} 0 R >>");
            // The stream Length must count bytes, hence Latin1.
            objects.Add($"<< /Length {Latin1(content.ToString()).Length} >>\nstream\n{content}\nendstream");
        }

        using var stream = new MemoryStream();
        var offsets = new List<long>();
        Write(stream, "%PDF-1.4\n");
        for (var i = 0; i < objects.Count; i++)
        {
            // The offset is taken before the object is written, as the xref table needs.
            offsets.Add(stream.Length);
            Write(stream, $"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }

        var xref = stream.Length;
        Write(stream, $"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
        foreach (var offset in offsets)
        {
            Write(stream, offset.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n");
        }

        Write(stream, $"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        File.WriteAllBytes(path, stream.ToArray());
    }

    private static string Escape(string text) =>
        new string(text.Select(c => c > 255 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");

    private static byte[] Latin1(string text) => Encoding.Latin1.GetBytes(text);

    private static void Write(Stream stream, string text)
    {
        var bytes = Latin1(text);
        stream.Write(bytes, 0, bytes.Length);
    }
}
