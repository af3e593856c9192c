/*
 * Turns a video address into its title by pulling the id out of the address, loading the detail
 * page for that id, and reading the title from the page's HTML. The title is first taken from the
 * alt text of an image under one heading and then, if that is empty, from the text of another
 * heading. An exception is thrown when both are empty. All calls share one HtmlWeb instance,
 * created once in the static constructor.
 */
using System.Net;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Interfaces;
using IxmeRen.Lib.AmazonPrimeVideo.Exceptions;
using IxmeRen.Lib.AmazonPrimeVideo.Helpers;

namespace IxmeRen.Lib.AmazonPrimeVideo;

public class AmazonPrimeVideoParser : IMovieService
{
    private static readonly HtmlWeb Web;

    static AmazonPrimeVideoParser()
    {
        Web = new HtmlWeb();
    }

    public async Task<string> GetMovieTitleByAddress(string address)
    {
        var id = StringParser.GetVideoIdFromAddress(address);
        // The base path ends in a slash, so the id is added as a new last segment instead of
        // replacing "detail".
        var uri = new Uri(Selectors.BaseUrl, id);
        var htmlDocument = await Web.LoadFromWebAsync(uri.ToString());

        var content = GetAttributeValueByNode(htmlDocument.DocumentNode, Selectors.Video.Title, "alt");

        // An empty string here means the image node or its alt attribute is missing, so the
        // heading-text selector is tried next.
        if (string.IsNullOrEmpty(content))
            content = GetValueByNode(htmlDocument.DocumentNode, Selectors.Video.Title2);

        if (string.IsNullOrEmpty(content))
            throw new TitleNotFoundException($"Title of video id: {id} was not found", id, address, htmlDocument);

        return content;
    }

    private static string GetValueByNode(HtmlNode node, string xPath)
    {
        var element = node.SelectSingleNode(xPath);

        // A missing node gives an empty string rather than null, so callers only need an empty
        // check. Entities such as &amp; are decoded.
        return element is null ? string.Empty : WebUtility.HtmlDecode(element.InnerText);
    }

    private static string GetAttributeValueByNode(HtmlNode node, string xPath, string attributeName)
    {
        var element = node.SelectSingleNode(xPath);

        if (element is not null)
        {
            // SingleOrDefault throws if the element has more than one attribute with this name.
            var attribute = element.Attributes.SingleOrDefault(attribute => attribute.Name == attributeName);
            return attribute is null ? string.Empty : WebUtility.HtmlDecode(attribute.Value);
        }

        return string.Empty;
    }
}
