/*
 * Shared fields that scraped album and track JSON is read into.
 */
namespace IxmeRen.Lib.Defected.Models.Base;

public class DefectedItem
{
    public string Title { get; set; }

    public string Label { get; set; }

    public string Image { get; set; }

    public string Url { get; set; }
}
