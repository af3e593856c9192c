using Avalonia.Threading;
using IxmeRen.ViewModels.Models.Progress;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The welcome page shown while the program starts: the last progress that the start reported.
/// </summary>
public class WelcomeGifPageViewModel : ViewModelBase
{
    private ProgressInfo _loadingState = new(0);

    public ProgressInfo LoadingState
    {
        get => _loadingState;
        private set => SetProperty(ref _loadingState, value);
    }

    /// <summary>
    /// Takes a progress report from any thread; the page shows it on the UI thread.
    /// </summary>
    public void ReportProgress(ProgressInfo progress)
    {
        if (progress == null)
        {
            return;
        }

        if (Dispatcher.UIThread.CheckAccess())
        {
            LoadingState = progress;
        }
        else
        {
            Dispatcher.UIThread.Post(() => LoadingState = progress);
        }
    }
}
