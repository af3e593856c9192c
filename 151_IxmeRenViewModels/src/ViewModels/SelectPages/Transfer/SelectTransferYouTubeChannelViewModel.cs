using System.Collections.ObjectModel;
using IxmeRen.Lib.YoutubeMusic.Models;

namespace IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;

/// <summary>
/// The page where the user picks the YouTube channel a transfer writes to.
/// </summary>
public class SelectTransferYouTubeChannelViewModel : SelectPageViewModelBase<YouTubeChannel>
{
    public ObservableCollection<YouTubeChannel> Channels => Items;

    public YouTubeChannel SelectedChannel
    {
        get => SelectedItem;
        set => SelectedItem = value;
    }
}
