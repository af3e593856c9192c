using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels.TrialMode;

/// <summary>
/// The notice shown before a transfer in trial mode: go on with the trial's limits, enter a
/// licence code, or buy. The transfer reads <see cref="IsTransferConfirmed"/> once the window
/// closes, and hands in what entering a code does.
/// </summary>
public class TransferTrialModeViewModel : ViewModelBase
{
    private readonly Func<Task> _enterLicense;
    private string _trialModeTitle;
    private string _trialModeSubtitle;
    private bool _isTransferConfirmed;

    public TransferTrialModeViewModel(MainViewModel mainViewModel, Func<Task> enterLicense)
    {
        MainViewModel = mainViewModel;
        _enterLicense = enterLicense;
    }

    /// <summary>
    /// Opens the purchase page through its URL command.
    /// </summary>
    public MainViewModel MainViewModel { get; }

    public string TrialModeTitle
    {
        get => _trialModeTitle;
        set => SetProperty(ref _trialModeTitle, value);
    }

    public string TrialModeSubtitle
    {
        get => _trialModeSubtitle;
        set => SetProperty(ref _trialModeSubtitle, value);
    }

    /// <summary>
    /// True once the user chose to go on with the trial; false again after <see cref="Reset"/>.
    /// </summary>
    public bool IsTransferConfirmed
    {
        get => _isTransferConfirmed;
        private set => SetProperty(ref _isTransferConfirmed, value);
    }

    /// <summary>
    /// Clears the last answer before the notice is shown again.
    /// </summary>
    public void Reset() => IsTransferConfirmed = false;

    public void ConfirmTransfer() => IsTransferConfirmed = true;

    public Task EnterLicense() => _enterLicense();
}
