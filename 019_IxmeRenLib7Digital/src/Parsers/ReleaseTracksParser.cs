/*
 * Scrapes one release page into track records. ParseItems fetches AlbumHref and returns an empty
 * list when the main container holds the unavailable marker; otherwise it reads the artist once
 * and builds one track per release-track row, taking the id from data-trackid, the name from child
 * 2 of the row's first child and the duration from child 2 of the row itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib._7Digital.Models;
using IxmeRen.Lib._7Digital.Parsers.Base;

namespace IxmeRen.Lib._7Digital.Parsers;

public class ReleaseTracksParser : _7DigitalParserBase<_7DigitalTrack>
{
    /// <summary>
    /// Must hold an absolute URL before ParseItems runs; GetAlbumAsync sets it just before each
    /// call.
    /// </summary>
    public string AlbumHref;
    
    public ReleaseTracksParser(string cookie) : base(cookie) { }

    public override async Task<IEnumerable<_7DigitalTrack>> ParseItems()
    {
        var albumTracks = new List<_7DigitalTrack>();
        var contentDocument = await ExecuteRequest(AlbumHref);

        if (IsReleaseUnavailable(contentDocument))
        {
            return albumTracks;
        }
        
        var trackContentNodes = contentDocument.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName(@"release-track-list"));
        var trackInfoNodes = trackContentNodes.SelectNodes(HtmlParsingExtensions.ByClassName(@"release-track"));
        // The artist comes from the first child of the artist element and is applied to every
        // track on the page.
        var artistName = contentDocument.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName(@"release-info-artist")).FirstChild.InnerHtml.Trim();
        
        // SelectNodes returns null when no row matches, and the empty fallback then gives an empty
        // list.
        foreach (var trackNode in trackInfoNodes ?? Enumerable.Empty<HtmlNode>())
        {
            var id = trackNode.GetAttributeValue(@"data-trackid", string.Empty);
            var trackName = GetTrackInfo(trackNode.FirstChild);
            // Name and duration both use index 2, but from different nodes: the row's first child
            // for the name, the row itself for the duration.
            var trackDuration = GetTrackInfo(trackNode);

            albumTracks.Add(new _7DigitalTrack
            {
                Id = id,
                ArtistName = artistName,
                Name = trackName,
                Duration = trackDuration
            });
        }
        
        return albumTracks;
    }
    
    /// <summary>
    /// A plain substring test, so the marker counts wherever it appears in the container's HTML, as
    /// id, class or text.
    /// </summary>
    private bool IsReleaseUnavailable(HtmlDocument document) =>
        document.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName(@"main-container"))
            .InnerHtml.Contains("yourmusic-release-unavailable");

    private string GetTrackInfo(HtmlNode node) => 
        node.ChildNodes[2].InnerText;
}
