/*
 * Holds the accepted header names for one column and whether a format requires that column.
 */
namespace IxmeRen.Lib.Csv.Models;
public class CsvColumn
{
    public string[] Name;
    public bool IsRequired;

    public CsvColumn(string[] columnName, bool isRequired)
    {
        Name = columnName;
        IsRequired = isRequired;
    }
}
