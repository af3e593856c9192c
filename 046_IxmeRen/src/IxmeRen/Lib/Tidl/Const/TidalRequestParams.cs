/*
 * Paging sizes: items per request and pages fetched per search.
 */
namespace IxmeRen.Lib.Tidl.Const;

public static class TidalRequestParams
{
    public const int ItemsPerRequest = 20;
    internal const int PagesPerSearchRequest = 1;
}
