/*
 * Turns a page address into a Track. The shared HtmlWeb loads the page, and the tracking script's
 * decoded text is validated and deserialized into Script, which supplies the artists and title.
 * The service image nodes and the cover image supply the links and the image address.
 */
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Linkfire.Exceptions;
using IxmeRen.Lib.Linkfire.Models;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.Json.Validation;
using System.Net;
using static IxmeRen.Lib.Linkfire.Helpers.Selectors;

namespace IxmeRen.Lib.Linkfire;

public static class LinkfireParser
{
    /// <summary>
    /// Created once by the static constructor and reused by every call.
    /// </summary>
    private static readonly HtmlWeb Web;

    static LinkfireParser() => Web = new HtmlWeb();

    public static async Task<Track> GetTrackByAddress(string address)
    {
        var doc = await Web.LoadFromWebAsync(address);

        TryGetValueByNode(doc.DocumentNode, ScriptTitle, out var jsonValue);

        if (!JsonValidator.TryValidateSingle(jsonValue, out var json))
            throw new JsonValidateException("Json that contains title was not found", address, jsonValue);

        var script = JsonSerializer.Deserialize<Script>(json);

        // If two service images share the same alt text, ToDictionary throws on the duplicate key.
        var track = new Track
        {
            Artists = script.ArtistTags,
            Title = script.LandingTitle,
            Links = doc.DocumentNode.SelectNodes(ServiceLink)
                        .Select(GetMusicServiceLinkByNode)
                        .ToDictionary(link => link.Name, link => link.Link),

            ImageLink = doc.DocumentNode.SelectSingleNode(Image).GetAttribute("src"),
        };

        return track;
    }

    private static bool TryGetValueByNode(HtmlNode node, string xPath, out string value)
    {
        var ChildNode = node.SelectSingleNode(xPath);

        if(ChildNode != null)
        {
            // Script text may hold entities, so &quot;a&quot; becomes "a" before validation.
            value = WebUtility.HtmlDecode(ChildNode.InnerHtml);
            return true;
        }

        // When the node is missing, the caller receives an empty string, not null.
        value = string.Empty;
        return false;
    }

    private static MusicServiceLink GetMusicServiceLinkByNode(HtmlNode node) => new()
    {
        Name = node.GetAttribute("alt"),
        Link = node.GetAttribute("longdesc"),
    };
}
