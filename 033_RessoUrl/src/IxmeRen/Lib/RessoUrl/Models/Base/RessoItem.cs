/*
 * Holds the title and image source that playlists and tracks share.
 */
namespace IxmeRen.Lib.RessoUrl.Models.Base;

public class RessoItem
{
    public string Title { get; set; }
    public string Image { get; set; }
}
