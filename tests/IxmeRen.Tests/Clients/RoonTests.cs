/*
 * Builds small .xlsx workbooks with the Open XML SDK in a temp folder and checks
 * RoonParser.ParseExcelFile on them. WriteWorkbook puts the given rows on one sheet named Tracks,
 * and the first row is the header row whose names pick the columns. The folder is made once per
 * test instance, and Dispose deletes it with its contents.
 */
using Xunit;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using IxmeRen.Lib.Roon.Exceptions;
using IxmeRen.Lib.Roon.Parser;

namespace IxmeRen.Tests.Clients;

public class RoonTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("roon").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    // Cells given as strings go to the shared string table; numbers stay plain untyped cells.
    private string WriteWorkbook(params object[][] rows)
    {
        var path = Path.Combine(_dir, "roon.xlsx");
        using var document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook);
        var workbookPart = document.AddWorkbookPart();
        workbookPart.Workbook = new Workbook();
        var strings = workbookPart.AddNewPart<SharedStringTablePart>();
        strings.SharedStringTable = new SharedStringTable();
        var sheetData = new SheetData();
        for (var r = 0; r < rows.Length; r++)
        {
            // Spreadsheet rows and cell references are 1-based, so array index 0 becomes row 1 and
            // cell A1.
            var row = new Row { RowIndex = (uint)r + 1 };
            for (var c = 0; c < rows[r].Length; c++)
            {
                // The column letter is 'A' plus the index, so index 4 gives E, which covers the
                // five columns used here.
                var cell = new Cell { CellReference = $"{(char)('A' + c)}{r + 1}" };
                if (rows[r][c] is string text)
                {
                    strings.SharedStringTable.AppendChild(new SharedStringItem(new Text(text)));
                    cell.DataType = CellValues.SharedString;
                    // A shared-string cell holds the index of its entry. The new entry was just
                    // appended and is last, so Count() - 1 is its index; the first string gets 0.
                    cell.CellValue = new CellValue((strings.SharedStringTable.Count() - 1).ToString());
                }
                else
                {
                    // Non-string values, such as 1999, get no DataType and hold their ToString
                    // text.
                    cell.CellValue = new CellValue(rows[r][c].ToString()!);
                }
                row.AppendChild(cell);
            }
            sheetData.AppendChild(row);
        }
        var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
        worksheetPart.Worksheet = new Worksheet(sheetData);
        // The sheet points at the worksheet part by its relationship id. Without this entry the
        // workbook lists no sheet to read.
        workbookPart.Workbook.AppendChild(new Sheets(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = "Tracks" }));
        return path;
    }

    [Fact]
    public void ParseExcelFile_ReadsColumnsByTheirHeaders()
    {
        // The Album Artist column is expected to give each track's Artist. The second row's Title
        // is a plain number cell rather than a shared string.
        var path = WriteWorkbook(
            ["Path", "Title", "Album", "Album Artist", "Genre"],
            ["/m/1.flac", "One", "Album A", "Artist A", "Jazz"],
            ["/m/2.flac", 1999, "Album B", "Artist B", "Rock"]);

        var tracks = RoonParser.ParseExcelFile(path);

        Assert.Equal(2, tracks.Count);
        Assert.Equal(("One", "Artist A", "Album A", "/m/1.flac"), (tracks[0].Title, tracks[0].Artist, tracks[0].AlbumName, tracks[0].Path));
        // The number cell 1999 is expected back as the text 1999.
        Assert.Equal("1999", tracks[1].Title);
    }

    [Fact]
    public void ParseExcelFile_HeaderOnly_Throws()
    {
        var path = WriteWorkbook(["Path", "Title", "Album", "Album Artist"]);

        // A sheet with only the header row is expected to throw RoonInvalidFileException rather
        // than return an empty list.
        Assert.Throws<RoonInvalidFileException>(() => RoonParser.ParseExcelFile(path));
    }
}
