/*
 * Album entry: the shared item fields plus a subtitle.
 */
using IxmeRen.Lib.You42.Models.Base;

namespace IxmeRen.Lib.You42.Models;

public class You42Album : You42MusicItemResponseBase
{
    public string Subtitle { get; set; }
}
