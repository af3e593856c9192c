/*
 * Rejects source ids that exactly match a spreadsheet error marker such as #N/A, comparing
 * case-sensitively. Any other text, including an empty string, passes.
 */
using System.Linq;

namespace IxmeRen.Lib.Csv.Helpers;
public static class SourceIdValidator
{
    private static readonly string[] ExcelErrors =
    {
        "#NAME?",
        "######",
        "#CALC!",
        "#DIV/0!",
        "#N/A",
        "#NULL!",
        "#NUM!",
        "#REF!",
        "#VALUE!",
        "#SPILL!"
    };
    public static bool IsValid(string id) => !ExcelErrors.Contains(id);
}
