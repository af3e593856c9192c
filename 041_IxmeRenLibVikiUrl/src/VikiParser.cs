using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Interfaces;
using HtmlAgilityPack;

namespace IxmeRen.Lib.VikiUrl
{
    public class VikiParser : IMovieService
    {
        /// <summary>
        /// Shared by every instance.
        /// </summary>
        private static readonly HtmlWeb _web;

        static VikiParser()
        {
            _web = new HtmlWeb();
        }
        
        public async Task<string> GetMovieTitleByAddress(string address)
        {
            var document = await _web.LoadFromWebAsync(address);
            // SelectNodes returns null when no h1 carries that class, so the title is then null; the
            // class string must match the page markup exactly.
            var info = document.DocumentNode.SelectNodes("//h1[contains(@class, 'sc-1qgd66y-1 hQnWka')]")?.FirstOrDefault();
            
            return info?.InnerText;
        }
    }
}
