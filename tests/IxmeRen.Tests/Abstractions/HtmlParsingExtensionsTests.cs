/*
 * Checks the HtmlAgilityPack helper extensions that build class and id XPath expressions, read
 * attributes, tidy inner text, filter child node lists and cut JSON out of an inline script. Each
 * test loads a literal HTML string through Load and queries the resulting document node. The
 * helpers are chained the way a page parser would use them: select a container by class, pick a
 * row, then read cells from that row.
 */
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using Xunit;

namespace IxmeRen.Tests.Abstractions;

public class HtmlParsingExtensionsTests
{
    /// <summary>
    /// Parses the markup into a new document. LoadHtml accepts fragments, so tests can pass markup
    /// without html or body elements.
    /// </summary>
    private static HtmlDocument Load(string html)
    {
        var doc = new HtmlDocument();
        doc.LoadHtml(html);
        return doc;
    }

    [Fact]
    public void TrackRow_IsReadThroughTheNodeHelpers()
    {
        // The way the URL parsers (e.g. BugsParser) read a track row.
        var table = Load("""
            <table class="list trackList"><tbody>
              <tr><th>header</th></tr>
              <tr trackid="7"><td class="left"></td>
                <td class="thumbnail">
                  <img src="cover.jpg"></td>
                <td class="title"> Song &amp;
                  Dance </td></tr>
            </tbody></table>
            """).DocumentNode.SelectSingleNode("list trackList".ByClassName());

        // The header row has no cell with class left, so exactly one row passes the filter.
        // Assert.Single fails if none or several pass.
        var row = Assert.Single(table.Descendants(), x => x.Name == "tr" && x.GetSingleDescendantByClass("left") != null);

        Assert.Equal("7", row.GetAttribute("trackid"));
        // An absent attribute comes back as null rather than throwing.
        Assert.Null(row.GetAttribute("missing"));
        // Format decodes the &amp; entity and collapses the line break and surrounding spaces,
        // which turns the raw cell text into Song & Dance.
        Assert.Equal("Song & Dance", row.GetSingleDescendantByClass("title").InnerText.Format());
        // There is no album cell, so the null-conditional yields null, and Format must turn that
        // null into an empty string.
        Assert.Equal(string.Empty, (row.GetSingleDescendantByClass("album")?.InnerText).Format());
        var cell = row.GetSingleDescendantByClass("thumbnail");
        Assert.Equal("cover.jpg", cell.ChildNodes.FirstNodeWithName("img").GetAttribute("src"));
        // The cell's children include whitespace text nodes around the img. Removing text elements
        // leaves only the img.
        Assert.Equal("img", Assert.Single(cell.ChildNodes.RemoveTextElements()).Name);
    }

    [Fact]
    public void ClassXPaths_MatchWholeClassNamesOrParts()
    {
        var root = Load("""
            <div class="a list-item"></div><div class="list trackList x"></div><span class="Title_main__1"></span>
            """).DocumentNode;

        // "list" must not match "list-item"; several names must all be present, in any order.
        Assert.Single(root.SelectNodes("list".ByClassName()));
        Assert.Single(root.SelectNodes("trackList list".ByClassName()));
        // A single missing name is enough to match nothing, and SelectNodes then returns null
        // rather than an empty collection.
        Assert.Null(root.SelectNodes("list other".ByClassName()));
        // The partial form matches a class that merely contains the text, so the trailing __1 does
        // not stop the match.
        Assert.Single(root.SelectNodes("Title_main".ByPartialClassName()));
    }

    [Fact]
    public void ById_SearchesBelowANodeWhenPrefixedWithADot()
    {
        var root = Load("""<div id="a"><p id="t">in</p></div><div id="b"><p id="t">out</p></div>""").DocumentNode;

        // The leading dot makes the id expression relative to the selected div a. The paragraph
        // with the same id under div b is therefore not reached.
        var inner = root.SelectSingleNode(HtmlParsingExtensions.ById("a")).SelectSingleNode("." + "t".ById());

        Assert.Equal("in", inner.InnerText);
    }

    [Fact]
    public void GetJsonFromScript_StripsTheAssignmentAndSemicolon()
    {
        var script = "\n window.__PRELOADED_STATE__ = {\"a\":[1]};\n";

        // The prefix up to the equals sign, the surrounding whitespace and the trailing semicolon
        // are all dropped, leaving only the object literal.
        Assert.Equal("{\"a\":[1]}", script.GetJsonFromScript("window.__PRELOADED_STATE__ ="));
    }
}
