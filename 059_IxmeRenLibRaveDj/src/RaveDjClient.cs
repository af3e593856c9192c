/*
 * Downloads a mix page, pulls the JSON assigned to Env.dataStore out of its HTML with a regex,
 * deserializes it and returns the mix whose Id equals the URL's last path segment.
 */
using HtmlAgilityPack;
using IxmeRen.Lib.RaveDj.Models;
using IxmeRen.Shared.Json;
using System.Text.RegularExpressions;

namespace IxmeRen.Lib.RaveDj
{
    public class RaveDjClient
    {
        private const string DataRegexPattern = @"\bEnv\.dataStore\s*=\s*({[^;]+})";

        private static HtmlWeb Web { get; set; }

        static RaveDjClient()
        {
            Web = new HtmlWeb();
        }

        public static async Task<RaveDjMix> GetMix(Uri url)
        {
            // For a path ending /mix/abc/, the last segment "abc/" trims to "abc".
            var mixId = url.Segments.Last().Trim('/');
            var document = await Web.LoadFromWebAsync(url.ToString());
            var json = Regex.Match(document.DocumentNode.InnerHtml, DataRegexPattern).Groups[1].Value;
            return JsonSerializer.Deserialize<RaveDjData>(json).Content
                .First(x => x.Id == mixId);
        }
    }
}
