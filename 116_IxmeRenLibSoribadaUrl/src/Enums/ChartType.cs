/*
 * Chart periods the parser can fetch, mapped to lowercase path strings.
 */
namespace IxmeRen.Lib.SoribadaUrl.Enums;

public enum ChartType
{
    Realtime,
    Daily,
    Weekly,
    Monthly
}
