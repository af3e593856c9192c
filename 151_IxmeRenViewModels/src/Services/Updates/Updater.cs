using System;
using System.IO;
using System.Net.Http;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.Abstractions.Localization;
using IxmeRen.AppEnvironment;
using IxmeRen.AppEnvironment.Helper;
using IxmeRen.AppEnvironment.VersionChanges;
using IxmeRen.MessageBoxManager;
using IxmeRen.MessageBoxManager.Enums;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Settings;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Settings;
using IxmeRen.ViewModels.ViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Updates;

/// <summary>
/// The program's update as the main view shows it: whether the update server (UpdateServerAddress) has another version
/// than this one, the download of its installer and how far it got; and, on the first start after an update, the
/// list of the changes.
/// </summary>
public class Updater : ViewModelBase
{
    private static readonly HttpClient Http = new();

    private bool _isUpdateAvailable;
    private bool _isDownloading;
    private string _downloadProgress = string.Empty;

    public Updater()
    {
        Download = ReactiveCommand.CreateFromTask(DownloadAsync, this.WhenAnyValue(x => x.IsDownloading, x => !x));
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

    /// <summary>
    /// The installer of this system among the update server's files.
    /// </summary>
    public static string InstallerFileName =>
        OperatingSystem.IsWindows() ? "IxmeRenSetup.exe" : OperatingSystem.IsMacOS() ? "IxmeRen.dmg" : "IxmeRen.tar.gz";

    /// <summary>
    /// Where the downloaded installer is kept: the program's folder.
    /// </summary>
    public static string InstallerPath => Path.Combine(IxmeRenLogin.AppLocalFolder, InstallerFileName);

    /// <summary>
    /// Asks the update server for its version: an update is available when it is not this program's version. When
    /// the server can't be asked, none is.
    /// </summary>
    public async Task CheckForUpdateAsync()
    {
        try
        {
            var available = await VersionLoader.GetAvailableVersion();
            IsUpdateAvailable = !string.IsNullOrEmpty(available) && available != IxmeRenEnvironment.AppVersion;
        }
        catch (Exception exception)
        {
            IxmeRenLogger.Logger.LogException(exception, "Update server not reached");
            IsUpdateAvailable = false;
        }
    }

    /// <summary>
    /// On the first start of a version after another one (RunApp keeps the version that ran last), shows the update
    /// server's list of changes, unless the setting ShowChangesListAfterUpdate is off.
    /// </summary>
    public async Task ShowChangesAfterUpdateAsync()
    {
        var runApp = Paths.RunAppSettings.CreateOrReadJson(new RunApp()).Data ?? new RunApp();
        if (runApp.Version == IxmeRenEnvironment.AppVersion)
        {
            return;
        }

        var isUpdated = runApp.Version != null;
        runApp.Version = IxmeRenEnvironment.AppVersion;
        DataReadWriter.Save(Paths.RunAppSettings, runApp);
        if (!isUpdated || !(GlobalContainer.MainVm?.SettingsVM?.IsSettingOptionRequired(SettingsOptionType.ShowChangesListAfterUpdate)
                                ?? DefaultSettings.DefaultFlags[SettingsOptionType.ShowChangesListAfterUpdate]))
        {
            return;
        }

        try
        {
            await MessageBox.ShowMessage(await VersionsChangesLoader.GetLastVersionChanges(), ButtonEnum.RightOk,
                Icon.Info, LocalizationProvider.Localization.Strings["ChangesListTitle"]);
        }
        catch (Exception exception)
        {
            IxmeRenLogger.Logger.LogException(exception, "Changes list not loaded");
        }
    }

    /// <summary>
    /// Downloads the installer from the update server into InstallerPath, telling the progress, then opens it.
    /// </summary>
    private async Task DownloadAsync()
    {
        IsDownloading = true;
        DownloadProgress = "0%";
        try
        {
            using var response = await Http.GetAsync(UpdateServerAddress.FileUrl(InstallerFileName),
                HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            var length = response.Content.Headers.ContentLength;
            await using (var source = await response.Content.ReadAsStreamAsync())
            await using (var target = File.Create(InstallerPath))
            {
                var buffer = new byte[81920];
                long received = 0;
                int read;
                while ((read = await source.ReadAsync(buffer)) > 0)
                {
                    await target.WriteAsync(buffer.AsMemory(0, read));
                    received += read;
                    if (length > 0)
                    {
                        DownloadProgress = $"{received * 100 / length}%";
                    }
                }
            }

            DownloadProgress = "100%";
            IsUpdateAvailable = false;
        }
        catch (Exception exception)
        {
            IxmeRenLogger.Logger.LogException(exception, "Update not downloaded");
            IsDownloading = false;
            await MessageBox.ShowError(LocalizationProvider.Localization.Strings["UpdateDownloadError"]);
            return;
        }

        IsDownloading = false;
        try
        {
            InstallerPath.OpenUrl();
        }
        catch (Exception exception)
        {
            IxmeRenLogger.Logger.LogException(exception, "Installer not opened");
        }
    }
}
