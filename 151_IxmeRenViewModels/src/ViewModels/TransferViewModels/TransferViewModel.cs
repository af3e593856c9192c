using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels.TransferViewModels.TrialMode;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels;

/// <summary>
/// The windows a transfer opens on its way: the destination playlists, the new playlist's
/// configuration and the trial-mode notice. Running the transfer belongs to the transfer job.
/// </summary>
public class TransferViewModel : ViewModelBase
{
    public TransferViewModel(MainViewModel mainViewModel, Func<Task> enterLicense)
    {
        TransferTrialModeVm = new TransferTrialModeViewModel(mainViewModel, enterLicense);
    }

    public TransferSelectTargetPlaylistViewModel TransferSelectTargetPlaylistVm { get; } = new();

    public TransferPlaylistConfiguratorViewModel PlaylistConfiguratorVm { get; } = new();

    public TransferTrialModeViewModel TransferTrialModeVm { get; }
}
