/*
 * An album: a track-holding item that adds its artist and release year.
 */
using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.ViewModels.Models.MusicItems;

public class IxmeRenAlbum : IxmeRenWithTracksBase
{
    public string Artist { get; set; } = string.Empty;
    public string Year { get; set; } = string.Empty;
}
