using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels.TrialMode;

/// <summary>
/// The notice shown before a transfer in trial mode: go on with the trial's limits, enter a
/// licence code, or buy. The transfer hands in what going on and entering a code do.
/// </summary>
public class TransferTrialModeViewModel : ViewModelBase
{
    private readonly Action _confirmTransfer;
    private readonly Func<Task> _enterLicense;

    public TransferTrialModeViewModel(MainViewModel mainViewModel, string trialModeTitle, string trialModeSubtitle,
        Action confirmTransfer, Func<Task> enterLicense)
    {
        MainViewModel = mainViewModel;
        TrialModeTitle = trialModeTitle;
        TrialModeSubtitle = trialModeSubtitle;
        _confirmTransfer = confirmTransfer;
        _enterLicense = enterLicense;
    }

    /// <summary>
    /// Opens the purchase page through its URL command.
    /// </summary>
    public MainViewModel MainViewModel { get; }

    public string TrialModeTitle { get; }

    public string TrialModeSubtitle { get; }

    public void ConfirmTransfer() => _confirmTransfer();

    public Task EnterLicense() => _enterLicense();
}
