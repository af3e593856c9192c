using IxmeRen.ViewModels.Models.MusicItems.Base;

namespace IxmeRen.ViewModels.Models.MusicItems;

public class IxmeRenArtist : IxmeRenMusicItemWithTracks
{
    public long FansCount { get; set; }
}
