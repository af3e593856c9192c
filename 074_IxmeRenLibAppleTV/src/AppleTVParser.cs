/*
 * Loads the page at the given address, finds the header logo image by its class, and returns that
 * image's alt text as the movie title.
 */
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.Interfaces;

namespace IxmeRen.Lib.AppleTV;

public class AppleTVParser : IMovieService
{
    /// <summary>
    /// A single static HtmlWeb loader is shared by every parser instance and every call.
    /// </summary>
    private static readonly HtmlWeb Web = new HtmlWeb();
    public async Task<string> GetMovieTitleByAddress(string address)
    {
        var docNode = (await Web.LoadFromWebAsync(address)).DocumentNode;

        var nameNode = docNode.GetSingleNodeByXPath(HtmlParsingExtensions.ByClassName("product-header__image-logo__image"));

        return nameNode.GetAttribute("alt");
    }
}
