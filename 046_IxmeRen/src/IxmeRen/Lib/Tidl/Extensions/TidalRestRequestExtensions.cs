/*
 * Extension that adds the "include" query parameter to a RestSharp request.
 */
using RestSharp;

namespace IxmeRen.Lib.Tidl.Extensions;

internal static class TidalRestRequestExtensions
{
    public static RestRequest WithIncludes(this RestRequest request, string includes)
    {
        return request.AddQueryParameter("include", includes);
    }
}
