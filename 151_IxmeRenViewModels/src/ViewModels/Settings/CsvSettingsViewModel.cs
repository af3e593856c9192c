using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Settings;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.Settings;

/// <summary>
/// The CSV settings control: its tab and the tip on CSV columns (the "GetCsv Help Page").
/// </summary>
public class CsvSettingsViewModel : ViewModelBase
{
    public CsvSettingsViewModel()
    {
        ShowCsvTip = ReactiveCommand.Create(() =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("GetCsv Help Page"));
    }

    public SettingsTab SelectedSettingsTab { get; set; } = new();

    public ReactiveCommand<Unit, Unit> ShowCsvTip { get; }

}
