/*
 * Reads a CSV export whose first line is a "sep=" declaration. That line is dropped, the rest is
 * loaded into a table by CsvReader, and each row becomes one track in a single playlist named
 * after the file.
 */
using System.IO;
using System.Data;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Readers;
using IxmeRen.Lib.VirtualDjFile.Models;
using IxmeRen.Lib.VirtualDjFile.Parsers.Base;
using IxmeRen.Shared.Sentry;

namespace IxmeRen.Lib.VirtualDjFile.Parsers;

public class VirtualDjCsvParser : VirtualDjFileParserBase
{
    public override bool IsContentValid(string content)
    {
        return content.StartsWith("sep=");
    }

    protected override List<VirtualDjPlaylist> ParsePlaylistsInternal(string path, string content)
    {
        // Skip(1) drops the "sep=" line that IsContentValid requires, so the reader sees the
        // header row first.
        var playlistRows = TrimAndSplit(content, '\n')
            .Skip(1);

        (DataTable playlistTable, var exceptions) = new CsvReader().ParseCsv(playlistRows.ToList());
        
        // Parse errors are only logged; the tracks are built from whatever rows the table holds.
        IxmeRenLogger.Logger.LogExceptions(exceptions);

        var tracks = new List<VirtualDjTrack>();
        foreach (DataRow styleRow in playlistTable.Rows)
        {
            // Each field is looked up through a list of accepted column names for it.
            var title = styleRow.SelectColumnName(IxmeRenColumns.TitleColumnNames);
            var artist = styleRow.SelectColumnName(IxmeRenColumns.ArtistColumnNames);
           
            var duration = styleRow.SelectColumnName(IxmeRenColumns.DurationColumnNames);
            
            tracks.Add(new VirtualDjTrack(title, artist, duration));
        }
        
        return new List<VirtualDjPlaylist>
        {
            new(
                Path.GetFileNameWithoutExtension(path), 
                path,
                tracks)
        };
    }
}
