using System.Reactive;
using IxmeRen.ViewModels.ViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Updates;

/// <summary>
/// The program's update as the main view shows it: a newer version is out, its download runs and
/// how far it got. Checking for the update and downloading it belong to the update job.
/// </summary>
public class Updater : ViewModelBase
{
    private bool _isUpdateAvailable;
    private bool _isDownloading;
    private string _downloadProgress = string.Empty;

    public Updater()
    {
        Download = ReactiveCommand.Create(() => { });
    }

    public bool IsUpdateAvailable
    {
        get => _isUpdateAvailable;
        set => SetProperty(ref _isUpdateAvailable, value);
    }

    public bool IsDownloading
    {
        get => _isDownloading;
        set => SetProperty(ref _isDownloading, value);
    }

    /// <summary>
    /// The download's progress as text, such as "42%".
    /// </summary>
    public string DownloadProgress
    {
        get => _downloadProgress;
        set => SetProperty(ref _downloadProgress, value);
    }

    public ReactiveCommand<Unit, Unit> Download { get; }
}
