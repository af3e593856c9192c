/*
 * Detects a Shazam charts export by a fixed, case-sensitive phrase within a line.
 */
namespace IxmeRen.Lib.Csv.Helpers;

public static class ShazamCsvHelper
{
    private const string ShazamChartsHeaderPart = "performance over the past";

    public static bool IsShazamCharts(string header) => header.Contains(ShazamChartsHeaderPart);
}
