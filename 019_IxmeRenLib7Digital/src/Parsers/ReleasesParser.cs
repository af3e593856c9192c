/*
 * Scrapes the user's yourmusic library across all of its pages. ParseItems starts at the yourmusic
 * endpoint, turns every packshot in the collection into a release record, then follows the
 * pagination's last link until that link is disabled or has no href. Fields are read by fixed
 * positions: the packshot's first child carries the release id, its first child the link and that
 * link's first child the image data-src, while the last child holds name and artist as its first
 * two children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib._7Digital.Constants;
using IxmeRen.Lib._7Digital.Models.Base;
using IxmeRen.Lib._7Digital.Parsers.Base;

namespace IxmeRen.Lib._7Digital.Parsers;

public class ReleasesParser : _7DigitalParserBase<_7DigitalItemBase>
{
    public ReleasesParser(string cookie) : base(cookie) { }

    public override async Task<IEnumerable<_7DigitalItemBase>> ParseItems()
    {
        var releases = new List<_7DigitalItemBase>();
        var pageEndpoint = _7DigitalConstants.GetYourMusicEndpoint;
        
        do
        {
            // GetPagination returns the href as found, possibly relative, so it is made absolute
            // before each request.
            var document = await ExecuteRequest(_7DigitalConstants.GetUrlFromApiHref(pageEndpoint));
            var rootNode = document.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName(@"packshot-collection"));

            // SelectNodes returns null when a page has no packshots, so an empty sequence is used
            // instead.
            foreach (var music in rootNode.SelectNodes(HtmlParsingExtensions.ByClassName(@"packshot")) ?? Enumerable.Empty<HtmlNode>())
            {
                var id = music.FirstChild.GetAttributeValue(@"data-releaseid", string.Empty);
                var hrefInfo = GetAdditionalTrackInfoFromNode(music, @"href");
                var imageSrc = GetAdditionalTrackInfoFromNode(music, "data-src", true);
                var name = GetTrackInfoFromNode(music, 0);
                var artistName = GetTrackInfoFromNode(music, 1);

                var release = new _7DigitalItemBase
                {
                    Id = id,
                    Name = name,
                    ArtistName = artistName,
                    PackshotUrl = imageSrc,
                    Href = hrefInfo
                };
                
                releases.Add(release);
            }
            
            // Pagination is searched inside the packshot collection node, not the whole document.
            pageEndpoint = GetPagination(rootNode);
        } while (!string.IsNullOrEmpty(pageEndpoint));
        
        return releases;
    }

    private string GetPagination(HtmlNode contentNode)
    {
        var pagination = contentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName(@"pagination-links"));

        // The last child is taken as the next-page control; its btn-disabled class marks the final
        // page.
        if (pagination.LastChild.HasClass(@"btn-disabled"))
        {
            return string.Empty;
        }

        return pagination.LastChild.GetAttributeValue(@"href", string.Empty);
    }

    /// <summary>
    /// childIndex 0 gives the name and 1 the artist, each the trimmed inner HTML of that child's
    /// first child.
    /// </summary>
    private string GetTrackInfoFromNode(HtmlNode node, int childIndex) =>
        node.LastChild.ChildNodes[childIndex].FirstChild.InnerHtml.Trim();

    private string GetAdditionalTrackInfoFromNode(HtmlNode node, string attributeName, bool needTakeNextChild = false)
    {
        var additionalInfoContainer = node.FirstChild.FirstChild;
        // With needTakeNextChild the attribute is read one level deeper, as for data-src on the
        // element inside the link.
        var currentNode = needTakeNextChild ? additionalInfoContainer.FirstChild : additionalInfoContainer;
        
        return currentNode.GetAttributeValue(attributeName, string.Empty);
    }
}
