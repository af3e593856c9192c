/*
 * Result of MerchbarParser.GetAlbum: cleaned title, artist, cover image source and track list.
 */
using IxmeRen.Lib.MerchbarUrl.Models.ResponseModels;

namespace IxmeRen.Lib.MerchbarUrl.Models;

public class MerchbarAlbum
{
    public string Title { get; set; }
    public string Artist { get; set; }
    public string Image { get; set; }
    public List<MerchbarTrack> Tracks { get; set; }
}
