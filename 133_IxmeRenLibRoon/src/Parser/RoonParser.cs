/*
 * Reads the first worksheet of a spreadsheet into Track objects. ParseExcelFile opens the file
 * read-only and checks that it has a sheet and data rows. GetDataLocation then maps the known
 * header texts in row one to their column letters. Each following row becomes a Track whose cells
 * are found by column letters plus row number and decoded by GetCellData, which resolves
 * shared-string indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using IxmeRen.Lib.Roon.Exceptions;
using IxmeRen.Lib.Roon.Models;

namespace IxmeRen.Lib.Roon.Parser
{
    public static class RoonParser
    {
        /// <summary>
        /// Row 1 holds the headers, so data starts at row 2; the same value is also the minimum row
        /// count.
        /// </summary>
        private const int ParsingStartLineNumber = 2;

        public static List<Track> ParseExcelFile(string pathToFile)
        {
            using (var document = SpreadsheetDocument.Open(pathToFile, false))
            {
                var workbookPart = document.WorkbookPart;
                var sheet = (Sheet?)workbookPart!.Workbook.GetFirstChild<Sheets>()?.FirstOrDefault();

                if (sheet is null)
                {
                    throw new RoonInvalidFileException($"The Roon file has not sheets: {pathToFile}");
                }

                var sheetData = ((WorksheetPart)workbookPart.GetPartById(sheet.Id!)).Worksheet.GetFirstChild<SheetData>();

                // Counts the child elements of SheetData, which are its rows; a sheet with only a
                // header row fails this check.
                if (sheetData!.Count() < ParsingStartLineNumber)
                {
                    throw new RoonInvalidFileException($"The Roon file has not contained data: {pathToFile}");
                }

                var dataTypeLocation = GetDataLocation(sheetData, workbookPart);
                var tracks = new List<Track>();

                // The last row number is taken as the count of Row elements: five rows give cell
                // references ending 2 through 5.
                for (var i = ParsingStartLineNumber; i <= sheetData.Elements<Row>().Count(); i++)
                {
                    var cells = sheetData.Descendants<Cell>();
                    // A header absent from row one makes the dictionary lookup throw
                    // KeyNotFoundException; a missing cell yields an empty string.
                    var track = new Track()
                    {
                        Artist = GetCellData(cells.FirstOrDefault(c => c.CellReference == dataTypeLocation[CellRoonType.Artist] + i), workbookPart),
                        Title = GetCellData(cells.FirstOrDefault(c => c.CellReference == dataTypeLocation[CellRoonType.Title] + i), workbookPart),
                        AlbumName = GetCellData(cells.FirstOrDefault(c => c.CellReference == dataTypeLocation[CellRoonType.AlbumName] + i), workbookPart),
                        Path = GetCellData(cells.FirstOrDefault(c => c.CellReference == dataTypeLocation[CellRoonType.Path] + i), workbookPart),
                    };
                    tracks.Add(track);
                }

                return tracks;
            }
        }

        /// <summary>
        /// Returns a cell's text: raw text when the cell is untyped, a shared-string lookup when it
        /// is typed SharedString, and empty for a null cell or any other type.
        /// </summary>
        private static string GetCellData(CellType? cell, WorkbookPart workbookPart)
        {
            if (cell is null)
            {
                return string.Empty;
            }

            if (cell.DataType is null)
            {
                return cell.InnerText;
            }

            if (cell.DataType != CellValues.SharedString)
            {
                return string.Empty;
            }

            // A shared-string cell stores an index into the table, not the text itself.
            if (!int.TryParse(cell.InnerText, out var id))
            {
                return string.Empty;
            }

            var item = workbookPart.SharedStringTablePart!.SharedStringTable.Elements<SharedStringItem>().ElementAt(id);

            if (item.Text is not null)
            {
                return item.Text.Text;
            }

            // Rich-text items keep their text in runs rather than in one Text element; InnerText
            // joins them.
            if (item.InnerText is not null)
            {
                return item.InnerText;
            }

            if (item.InnerXml is not null)
            {
                return item.InnerText;
            }

            return string.Empty;

        }

        /// <summary>
        /// Maps each recognised header text to its column letters, read from the first row.
        /// </summary>
        private static Dictionary<string, string> GetDataLocation(SheetData sheetData, WorkbookPart workbookPart)
        {
            var headers = new Dictionary<string, string>();
            var row = (Row?)sheetData.First();

            foreach(Cell cell in row!)
            {
                var location = cell.CellReference!.ToString()!;
                // Dropping the last character turns a row-one reference such as B1 into the column
                // B.
                location = location.Remove(location.Length - 1);
                var data = GetCellData(cell, workbookPart);

                // Other headers are ignored; a repeated header keeps the last column seen.
                switch (data)
                {
                    case CellRoonType.Artist:
                        headers[data] = location;
                        break;
                    case CellRoonType.AlbumName:
                        headers[data] = location;
                        break;
                    case CellRoonType.Title:
                        headers[data] = location;
                        break;
                    case CellRoonType.Path:
                        headers[data] = location;
                        break;
                }
            }

            return headers;
        }
    }
}
