using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.Base;
using Avalonia.Controls.ApplicationLifetimes;
using Newtonsoft.Json;
using ReactiveUI;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace IxmeRen.ViewModels.ViewModels.Components.Settings.Server;

/// <summary>
/// The services the user is signed in to, for the settings: signing out of all of them, and their sign-ins copied to
/// the clipboard (the saved accounts by service, as JSON) and signed in to again from it, on this or another machine.
/// </summary>
public class LoggedServicesViewModel : LoggedServicesViewModelBase
{
    public LoggedServicesViewModel()
    {
        ClearLoggedServicesCommand = ReactiveCommand.CreateFromTask(SignOutAllAsync);
        ExportSettingsToClipboardCommand = ReactiveCommand.CreateFromTask(() => SetClipboardTextAsync(ExportText()));
        ImportLoggedServicesCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            if (Import(await GetClipboardTextAsync(), GlobalContainer.MainVm?.Sections) == 0)
            {
                await MessageBox.ShowError(LocalizationProvider.Localization["Strings.NoExportedSignIns"]?.ToString());
            }
        });
    }

    public ObservableCollection<SectionViewModelBase> LoggedServices => LoggedServicesViewModel;

    public ReactiveCommand<Unit, Unit> ClearLoggedServicesCommand { get; }

    public ReactiveCommand<Unit, Unit> ExportSettingsToClipboardCommand { get; }

    public ReactiveCommand<Unit, Unit> ImportLoggedServicesCommand { get; }

    /// <summary>
    /// Lists the sections that are signed in.
    /// </summary>
    public void Refresh(IEnumerable<SectionViewModelBase> sections)
    {
        LoggedServices.Clear();
        foreach (var section in sections?.Where(x => x.IsLogged) ?? Enumerable.Empty<SectionViewModelBase>())
        {
            LoggedServices.Add(section);
        }
    }

    /// <summary>
    /// The listed services' accounts, as the import reads them.
    /// </summary>
    public string ExportText() => JsonConvert.SerializeObject(SectionViewModelBase.ExportAccounts(LoggedServices));

    /// <summary>
    /// Signs the sections in to the accounts of an export and lists them; gives how many were signed in (none when the
    /// text is no export).
    /// </summary>
    public int Import(string text, IEnumerable<SectionViewModelBase> sections)
    {
        Dictionary<string, List<string>> accounts;
        try
        {
            accounts = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(text ?? string.Empty);
        }
        catch (JsonException)
        {
            return 0;
        }

        if (accounts == null || sections == null)
        {
            return 0;
        }

        var restored = SectionViewModelBase.RestoreAccounts(sections, accounts);
        foreach (var section in restored.Where(x => !LoggedServices.Contains(x)))
        {
            LoggedServices.Add(section);
        }

        GlobalContainer.MainVm?.RaisePropertyChanged(nameof(PageViewModels.MainViewModel.HasLoggedAccounts));
        return restored.Count;
    }

    /// <summary>
    /// Signs out of every listed service (by its section's sign-out) and empties the list.
    /// </summary>
    private async Task SignOutAllAsync()
    {
        foreach (var section in LoggedServices.ToList())
        {
            if (section.User.Logout != null)
            {
                await section.User.Logout.Execute();
            }
        }

        LoggedServices.Clear();
    }

    private static Avalonia.Input.Platform.IClipboard Clipboard =>
        (Avalonia.Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow?.Clipboard;

    private static Task SetClipboardTextAsync(string text) => Clipboard?.SetTextAsync(text) ?? Task.CompletedTask;

    private static async Task<string> GetClipboardTextAsync() => Clipboard == null ? null : await Clipboard.GetTextAsync();
}
