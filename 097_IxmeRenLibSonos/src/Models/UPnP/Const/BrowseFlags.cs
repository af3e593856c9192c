/*
 * Browse mode values: list a container's children, or one object's metadata.
 */
namespace IxmeRen.Lib.Sonos.Models.UPnP.Const;

public static class BrowseFlags
{
    public const string BrowseDirectChildren = "BrowseDirectChildren";
    public const string BrowseMetadata = "BrowseMetadata";
}
