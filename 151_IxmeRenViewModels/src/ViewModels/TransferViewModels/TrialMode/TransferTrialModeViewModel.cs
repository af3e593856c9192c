using System;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels.TrialMode;

/// <summary>
/// The notice shown before a transfer in trial mode: go on with the trial's limits, enter a
/// licence code, or buy. The transfer reads <see cref="IsTransferConfirmed"/> once the window
/// closes, and hands in what entering a code does. Without a full licence a transfer searches at most
/// <see cref="TracksPerDay"/> tracks a day (the tracker counts them); the others are left out.
/// </summary>
public class TransferTrialModeViewModel : ViewModelBase
{
    /// <summary>
    /// The tracks that the trial transfers a day.
    /// </summary>
    public const int TracksPerDay = 25;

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
    public new MainViewModel MainViewModel { get; }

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

    /// <summary>
    /// The tracks that the trial still transfers on the day.
    /// </summary>
    public static int TracksLeft(Tracker tracker, DateTime day) =>
        tracker.TrialDay == Day(day) ? Math.Max(0, TracksPerDay - tracker.TrialDayTracksCount) : TracksPerDay;

    /// <summary>
    /// Counts tracks that a trial transfer searched on the day.
    /// </summary>
    public static void Count(Tracker tracker, DateTime day, int tracks)
    {
        if (tracker.TrialDay != Day(day))
        {
            tracker.TrialDay = Day(day);
            tracker.TrialDayTracksCount = 0;
        }

        tracker.TrialDayTracksCount += tracks;
    }

    /// <summary>
    /// Readies the notice: the trial's title, and how many tracks it still transfers today.
    /// </summary>
    public void Show(int tracksLeft)
    {
        Reset();
        TrialModeTitle = LocalizationProvider.Localization.Transfer["TrialModeTitle"];
        TrialModeSubtitle = string.Format(LocalizationProvider.Localization.Transfer["TrialModeSubtitle"], tracksLeft, TracksPerDay);
    }

    private static string Day(DateTime day) => day.ToString("yyyy-MM-dd");
}
