/*
 * Fetches a page over HTTP, reads the first script element's text as JSON into a Movie, and
 * returns its name with "(HBO)" removed.
 */
using IxmeRen.Abstractions.Interfaces;
using IxmeRen.Lib.HBOMaxUrl.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Shared.Json;

namespace IxmeRen.Lib.HBOMaxUrl
{
    public class HBOMaxParser : IMovieService
    {
        static HtmlWeb _web;

        static HBOMaxParser()
        {
            _web = new HtmlWeb();
        }

        public async Task<string> GetMovieTitleByAddress(string url)
        {
            var response = await _web.LoadFromWebAsync(url);
            var scripts = response.DocumentNode.Descendants("script");
            // Only the first script element is parsed; First throws if the page has none.
            var movie = JsonSerializer.Deserialize<Movie>(scripts.First().InnerText);

            return movie.Name.Replace("(HBO)","");
        }

    }
}
