/*
 * Finds element descendants of a node whose class attribute contains a given class name as a whole
 * word, optionally limited to one tag name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace IxmeRen.Lib.HypeMachine;

public static class HtmlNodeExtensions
{
    public static IEnumerable<HtmlNode> GetElementsWithClass(this HtmlNode node, string className, string elName = null)
    {
        // Escaping plus word boundaries makes "track" match class="a track" but not "tracks".
        var regex = new Regex("\\b" + Regex.Escape(className) + "\\b", RegexOptions.Compiled);

        if (string.IsNullOrEmpty(elName))
            return node.Descendants().Where(n => n.NodeType == HtmlNodeType.Element)
                .Where(e => regex.IsMatch(e.GetAttributeValue("class", "")));

            return node.Descendants().Where(n => n.NodeType == HtmlNodeType.Element)
            .Where(e => e.Name == elName && regex.IsMatch(e.GetAttributeValue("class", "")));
    }
}
