/*
 * Uri helpers for joining path segments, setting and reading query parameters and dropping the
 * query. Query edits go through HttpUtility.ParseQueryString and UriBuilder, which re-encode the
 * whole query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace IxmeRen.Shared.SharedAbstractions.Extensions
{
    public static class UriExtensions
    {
        public static Uri Append(this Uri uri, params string[] paths)
        {
            // GetLeftPart drops query and fragment, segments are joined with exactly one '/', and
            // the original query is re-attached: path /api/ with ?x=1 plus v1 and /items gives
            // /api/v1/items?x=1.
            var cleanUri = uri.GetLeftPart(UriPartial.Path);
            return new Uri(paths.Aggregate(cleanUri, (current, path) =>
                $"{current.TrimEnd('/')}/{path.TrimStart('/')}")+uri.Query);
        }
        
        public static Uri SetParameter(this Uri uri, string paramName, string value)
        {
            return SetParameters(uri, new Dictionary<string, string>
            {
                [paramName] = value
            });
        }

        public static Uri SetParameters(this Uri uri, IDictionary<string, string> queryParameters)
        {
            var ub = new UriBuilder(uri);

            var query = HttpUtility.ParseQueryString(ub.Query);

            // Existing keys are overwritten and all other parameters are kept.
            foreach (var (key, value) in queryParameters) query[key] = value;

            ub.Query = query.ToString();

            return ub.Uri;
        }

        public static string AbsoluteUriExcludingQuery(this Uri url)
        {
            // Split always yields at least one element, so the result is the text before the first
            // '?', keeping a fragment when there is no query.
            return url.AbsoluteUri.Split('?').FirstOrDefault() ?? url.ToString();
        }

        public static string GetQueryParam(this Uri uri, string paramName)
        {
            // Null when the parameter is absent; a repeated parameter gives its values joined with
            // commas.
            return HttpUtility.ParseQueryString(uri.Query)[paramName];
        }
    }
}
