/*
 * Page size sent as pagesize and also used to count how many pages to fetch.
 */
namespace IxmeRen.Lib.KuGou.Endpoints;

internal static class RequestConstants
{
    public const int PageSize = 50;
}
