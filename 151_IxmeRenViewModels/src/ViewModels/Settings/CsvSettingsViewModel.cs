using IxmeRen.ViewModels.Services.Settings;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.Settings;

/// <summary>
/// The CSV settings control: its tab and the tip on CSV columns.
/// </summary>
public class CsvSettingsViewModel : ViewModelBase
{
    public CsvSettingsViewModel()
    {
        ShowCsvTip = ReactiveCommand.Create(() => { });
    }

    public SettingsTab SelectedSettingsTab { get; set; } = new();

    public ReactiveCommand<Unit, Unit> ShowCsvTip { get; }

}
