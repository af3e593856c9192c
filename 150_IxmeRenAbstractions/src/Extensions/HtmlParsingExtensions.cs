using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace IxmeRen.Abstractions.Extensions;

/// <summary>
/// XPath builders and node helpers for reading web pages with HtmlAgilityPack.
/// </summary>
public static class HtmlParsingExtensions
{
    private static readonly Regex Whitespace = new(@"\s+", RegexOptions.Compiled);

    /// <summary>
    /// XPath of every element whose class attribute holds all of the given class names (one, or
    /// several separated by spaces), in any order and among other classes.
    /// </summary>
    public static string ByClassName(this string className)
        => ByClassName(className.Split(' ', StringSplitOptions.RemoveEmptyEntries));

    /// <summary>
    /// The same for class names given one by one. This form is also the one that a plain
    /// ByClassName(name) call reaches under "using static", which imports no extension method.
    /// </summary>
    public static string ByClassName(params string[] classNames)
    {
        var conditions = classNames
            .Select(name => $"contains(concat(' ', normalize-space(@class), ' '), {XPathLiteral($" {name} ")})");
        return $"//*[{string.Join(" and ", conditions)}]";
    }

    /// <summary>
    /// XPath of every element whose class attribute contains the text anywhere, e.g. "title"
    /// also matches "Track_title__x1".
    /// </summary>
    public static string ByPartialClassName(this string partialClassName)
        => $"//*[contains(@class, {XPathLiteral(partialClassName)})]";

    /// <summary>
    /// XPath of the elements with this id; prefix "." to search below a node only.
    /// </summary>
    public static string ById(this string id) => ById(new[] { id });

    /// <summary>
    /// XPath of the elements with any of these ids; the form a plain ById(id) call reaches under
    /// "using static".
    /// </summary>
    public static string ById(params string[] ids)
        => $"//*[{string.Join(" or ", ids.Select(id => $"@id={XPathLiteral(id)}"))}]";

    public static HtmlNode GetSingleNodeByXPath(this HtmlNode node, string xPath) => node.SelectSingleNode(xPath);

    /// <summary>
    /// The first descendant carrying the class, or null. A class name given with spaces around it (as
    /// some parsers copy it from the page's attribute) is matched without them.
    /// </summary>
    public static HtmlNode GetSingleDescendantByClass(this HtmlNode node, string className)
        => node.Descendants().FirstOrDefault(x => x.HasClass(className.Trim()));

    public static IEnumerable<HtmlNode> GetDescendantsByClass(this HtmlNode node, string className)
        => node.Descendants().Where(x => x.HasClass(className.Trim()));

    /// <summary>
    /// The first node of the sequence with this element name, or null.
    /// </summary>
    public static HtmlNode FirstNodeWithName(this IEnumerable<HtmlNode> nodes, string name)
        => nodes.FirstOrDefault(x => x.Name == name);

    /// <summary>
    /// The nodes without the text nodes between elements, so indexes count elements only.
    /// </summary>
    public static List<HtmlNode> RemoveTextElements(this IEnumerable<HtmlNode> nodes)
        => nodes.Where(x => x.NodeType != HtmlNodeType.Text).ToList();

    /// <summary>
    /// The attribute's value, or null when the node has no such attribute.
    /// </summary>
    public static string GetAttribute(this HtmlNode node, string attributeName)
        => node.Attributes[attributeName]?.Value;

    public static bool HasAttribute(this HtmlNode node, string attributeName)
        => node.Attributes.Contains(attributeName);

    public static bool AttributeEquals(this HtmlNode node, string attributeName, string value)
        => node.GetAttribute(attributeName) == value;

    /// <summary>
    /// The JSON that a script assigns after the given code (e.g. "window.__STATE__ ="): the text
    /// after it, trimmed, without the closing semicolon.
    /// </summary>
    public static string GetJsonFromScript(this string script, string redundantCode)
    {
        var start = script.IndexOf(redundantCode, StringComparison.Ordinal);
        var json = start < 0 ? script : script.Substring(start + redundantCode.Length);
        return json.Trim().TrimEnd(';').TrimEnd();
    }

    /// <summary>
    /// Text of a page as it is shown: entities decoded, runs of whitespace made one space, and
    /// trimmed. Null gives an empty string.
    /// </summary>
    public static string Format(this string text)
        => text == null ? string.Empty : Whitespace.Replace(WebUtility.HtmlDecode(text), " ").Trim();

    /// <summary>
    /// The text as an XPath string literal, also when it holds quotes.
    /// </summary>
    private static string XPathLiteral(string text)
    {
        if (!text.Contains('\''))
            return $"'{text}'";
        if (!text.Contains('"'))
            return $"\"{text}\"";
        return "concat('" + text.Replace("'", "', \"'\", '") + "')";
    }
}
