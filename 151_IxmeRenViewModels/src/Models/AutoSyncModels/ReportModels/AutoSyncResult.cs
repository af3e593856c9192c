using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.Models.AutoSyncModels.ReportModels;

/// <summary>
/// What a run of a playlist's automatic sync changed, as the result page shows it.
/// </summary>
public class AutoSyncResult
{
    public IxmeRenPlayList Playlist { get; set; }

    public AutoSyncItemsReport<IxmeRenTrack> Tracks { get; set; } = new();
}
