/*
 * An artist: a track-holding item that adds the artist's fan count.
 */
using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.ViewModels.Models.MusicItems;

public class IxmeRenArtist : IxmeRenWithTracksBase
{
    public long FansCount { get; set; }
}
