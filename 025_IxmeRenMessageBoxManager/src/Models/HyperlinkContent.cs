namespace IxmeRen.MessageBoxManager.Models;

/// <summary>
/// One segment of a message: plain text in Alias, a link in Url, or both for a labelled link.
/// </summary>
public class HyperlinkContent
{
    public string Alias { get; set; }

    public string Url { get; set; }
}
